// The device stand-in: it starts the app's launcher activity as Android would, keeps the device's state
// (data folder, settings, permissions, location, camera, other apps' lines), runs work posted to the main
// thread, and takes typed commands, one a line, returning the screen after each.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.Views;
using Android.Widget;

namespace Android
{
    public static partial class Device
    {
        public static string DataFolder = Path.Combine(Path.GetTempPath(), "device");
        public static string PackageName = "VanLogik_POD.VanLogik_POD";

        #region Settings the code reads (the `set` command)
        public static bool GpsOn = true, NetworkOn = true, SimPresent = true, MobileNetwork = true, InstallsAllowed = true;
        public static int SdkInt = 28;
        static readonly HashSet<string> refused = new HashSet<string>();
        static readonly string[] normalPermissions = { Manifest.Permission.Internet, Manifest.Permission.AccessNetworkState, Manifest.Permission.AccessWifiState };
        #endregion

        internal static Xamarin.Essentials.Location LastFix;
        internal static readonly List<KeyValuePair<string, Xamarin.Essentials.Location>> Places = new List<KeyValuePair<string, Xamarin.Essentials.Location>>();
        internal static readonly List<ILocationListener> LocationListeners = new List<ILocationListener>();
        public static readonly PackageManager PackageManager = new PackageManager();

        static readonly List<Activity> activities = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<string> lines = new List<string>();
        static Activity cameraActivity;
        static int cameraRequest;
        static string cameraFile;
        static Loop loop;
        static Thread main;

        /// <summary>The activity on top, or null once the app is closed.</summary>
        internal static Activity Current => activities.LastOrDefault();

        /// <summary>The dialogs open over the activity on top, the newest last.</summary>
        static IEnumerable<Dialog> CurrentDialogs => dialogs.Where(d => d.Owner == Current || d.Owner == null);

        #region Start
        /// <summary>Starts the app on a fresh device: its launcher activity, or the one given.</summary>
        public static string Start(Assembly app, Type activity = null)
        {
            activities.Clear();
            dialogs.Clear();
            lock (lines) lines.Clear();
            LocationListeners.Clear();
            cameraActivity = null;
            Directory.CreateDirectory(Path.Combine(DataFolder, "sdcard"));
            Layouts.Init(app);
            Application.Context = new Application();
            main = Thread.CurrentThread;
            loop = new Loop();
            SynchronizationContext.SetSynchronizationContext(loop);
            activity = activity ?? app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Guard(() => Launch(activity));
            return Settle();
        }

        /// <summary>A new device with its data in the given folder: settings as they come, no fix, no places.</summary>
        public static void NewDevice(string dataFolder)
        {
            DataFolder = dataFolder;
            GpsOn = NetworkOn = SimPresent = MobileNetwork = InstallsAllowed = true;
            refused.Clear();
            Places.Clear();
            LastFix = null;
        }

        /// <summary>Sends the maps service's requests to the given address (the back office stand-in).</summary>
        public static void SendMapsTo(string baseAddress)
        {
            mapsAddress = baseAddress.TrimEnd('/');
            WebRequest.RegisterPrefix("https://maps.googleapis.com/", new Redirect());
        }

        static string mapsAddress;

        class Redirect : IWebRequestCreate
        {
            public WebRequest Create(Uri uri) => WebRequest.CreateHttp(mapsAddress + uri.PathAndQuery);
        }

        static void Launch(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            activities.Add(activity);
            activity.PerformCreate(Application.Context);
            if (activities.Contains(activity)) activity.PerformResume();
        }
        #endregion

        #region What the Android members ask of the device
        internal static void StartActivity(Intent intent)
        {
            // An intent without a component is only written to the output lines here. On Android,
            // an implicit intent that no installed activity can handle makes StartActivity throw
            // ActivityNotFoundException, which this stub never does.
            if (intent.Component != null) Post(() => Launch(intent.Component));
            else Line(Describe(intent));
        }

        static string Describe(Intent intent)
        {
            if (intent.Action == Intent.ActionDial) return "dialer: " + intent.Data;
            if (intent.MimeType == "application/vnd.android.package-archive") return "installer: " + intent.Data;
            if (intent.Action == Provider.Settings.ActionApplicationDetailsSettings) return "settings: " + intent.Data;
            if (intent.Data != null && intent.Data.ToString().StartsWith("geo:")) return "maps: " + intent.Data;
            return "app started: " + intent.Action + " " + intent.Data;
        }

        internal static void StartActivityForResult(Activity activity, Intent intent, int requestCode)
        {
            // Apart from image capture, no request started for a result ever gets an answer here,
            // so OnActivityResult is never called. On Android it is called once the started
            // activity finishes, with a canceled result if that activity set none.
            if (intent.Action != Provider.MediaStore.ActionImageCapture)
            {
                Line(Describe(intent));
                return;
            }
            cameraActivity = activity;
            cameraRequest = requestCode;
            intent.Extras.TryGetValue(Provider.MediaStore.ExtraOutput, out var output);
            cameraFile = output?.ToString().Replace("file://", "");
            Line("camera: asks for a picture (photo FILE, or photo - to cancel)");
        }

        internal static void Finish(Activity activity)
        {
            bool wasOnTop = activity == Current;
            activities.Remove(activity);
            dialogs.RemoveAll(d => d.Owner == activity);
            if (wasOnTop && Current != null) Current.PerformResume();
        }

        internal static Permission PermissionState(string permission)
        {
            if (normalPermissions.Contains(permission)) return Permission.Granted;
            if (permission == Manifest.Permission.RequestInstallPackages) return InstallsAllowed ? Permission.Granted : Permission.Denied;
            // An app granted WRITE_EXTERNAL_STORAGE holds READ_EXTERNAL_STORAGE too, as on Android.
            if (permission == Manifest.Permission.ReadExternalStorage) permission = Manifest.Permission.WriteExternalStorage;
            return Granted().Contains(permission) ? Permission.Granted : Permission.Denied;
        }

        static string PermissionsFile => Path.Combine(DataFolder, "permissions");
        static string[] Granted() => File.Exists(PermissionsFile) ? File.ReadAllLines(PermissionsFile) : new string[0];

        /// <summary>The user answers at once: each permission is granted unless the device was set to refuse it.</summary>
        internal static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => Post(() =>
        {
            // No dialog is shown, and a permission the manifest does not declare is granted here
            // like any other. On Android such a permission is always denied.
            var results = permissions.Select(p => refused.Contains(p) ? Permission.Denied : Permission.Granted).ToArray();
            File.WriteAllLines(PermissionsFile, Granted().Union(permissions.Where((p, i) => results[i] == Permission.Granted)));
            Line("permissions asked: " + string.Join(", ", permissions.Select((p, i) => p.Replace("android.permission.", "") + (results[i] == Permission.Granted ? " granted" : " refused"))));
            activity.OnRequestPermissionsResult(requestCode, permissions, results);
        });

        internal static object SystemService(string name)
        {
            // Only the location, telephony and input method services exist here, and every other
            // name, such as the connectivity service, gives null. Android returns a manager for
            // each system service name it defines.
            switch (name)
            {
                case Context.LocationService: return new LocationManager();
                case Context.TelephonyService: return new Android.Telephony.TelephonyManager();
                case Context.InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                default: return null;
            }
        }

        internal static void ShowDialog(Dialog dialog) => Post(() =>
        {
            dialogs.Remove(dialog);
            dialogs.Add(dialog);
        }, now: true);

        internal static bool Showing(Dialog dialog) => dialogs.Contains(dialog);
        internal static void CloseDialog(Dialog dialog) => Post(() => dialogs.Remove(dialog), now: true);
        internal static void Toast(string text) { lock (lines) lines.Add("toast: " + text); }
        internal static void Line(string text) { lock (lines) lines.Add("device: " + text.Replace("\r", "").Replace("\n", "\\n")); }
        internal static void RunOnUiThread(Action action) => Post(action, now: true);

        /// <summary>Runs work on the main thread: now when asked from it, else when the main loop next runs.</summary>
        static void Post(Action action, bool now = false)
        {
            if (now && Thread.CurrentThread == main) action();
            else loop.Post(_ => action(), null);
        }
        #endregion

        #region The main loop
        /// <summary>The main thread's loop: work posted to it (also by WebClient and async code) runs between commands.</summary>
        class Loop : SynchronizationContext
        {
            readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
            int outstanding;

            public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => d(state);
            public override SynchronizationContext CreateCopy() => this;
            public override void OperationStarted() => Interlocked.Increment(ref outstanding);

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref outstanding);
                queue.Add(() => { });
            }

            /// <summary>Runs what is queued, waiting a while for work still under way (a download, an async call).</summary>
            public void Run()
            {
                var deadline = DateTime.Now.AddSeconds(30);
                while (queue.TryTake(out var action, outstanding > 0 ? Math.Max(0, (int)(deadline - DateTime.Now).TotalMilliseconds) : 0))
                    Guard(action);
            }
        }

        /// <summary>An exception that escapes the app's code stops the app, as on a phone.</summary>
        static void Guard(Action action)
        {
            try { action(); }
            catch (CommandException ex) { Line("? " + ex.Message); }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                Line("the app stopped: " + ex.GetType().Name + ": " + ex.Message);
                activities.Clear();
                dialogs.Clear();
            }
        }

        /// <summary>Runs queued work and lays out lists until all is still, then gives the screen.</summary>
        static string Settle()
        {
            while (true)
            {
                loop.Run();
                var lists = Shown().OfType<ListView>().Where(l => l.NeedsLayout).ToList();
                if (lists.Count == 0) return Screen.Print(Current, CurrentDialogs.ToList(), TakeLines());
                foreach (var list in lists) Guard(list.Layout);
            }
        }

        static IEnumerable<View> Shown() => Current?.Content == null ? new View[0]
            : Current.Content.Descendants().Concat(dialogs.OfType<AlertDialog>().Where(d => d.View != null).SelectMany(d => d.View.Descendants()));

        static List<string> TakeLines()
        {
            lock (lines)
            {
                var taken = lines.ToList();
                lines.Clear();
                return taken;
            }
        }
        #endregion
    }
}
