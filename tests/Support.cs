using System;
using System.IO;
using System.Linq;
using WeldaVo;
using WeldaVo.Lanvelio;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The back office stand-in, started in-process on a free loopback port with the tests' own records.</summary>
    public sealed class TestBackOffice : IDisposable
    {
        public readonly BackOffice.Server Server;
        readonly StringWriter log = new StringWriter();
        public readonly string ApkFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public TestBackOffice()
        {
            Directory.CreateDirectory(ApkFolder);
            Server = new BackOffice.Server(BackOffice.Server.FreePort(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "backoffice.xml"), ApkFolder);
            Server.Log = TextWriter.Synchronized(log);
            StaticVariables.hostIP = "127.0.0.1:" + Server.Port;
            StaticVariables.IsHttps = false;
        }

        /// <summary>The lines the back office printed for the calls it served.</summary>
        public string Log => log.ToString();

        public void Dispose() => Server.Dispose();
    }
}

namespace Tests
{
    /// <summary>The app on a new device against the back office stand-in, driven by the device's commands.</summary>
    public sealed class Phone : IDisposable
    {
        public readonly TestBackOffice BackOffice = new TestBackOffice();
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public string Screen;

        /// <summary>With saveHost, the host address was entered on an earlier start.</summary>
        public Phone(bool saveHost = true, params string[] settings)
        {
            Android.Device.NewDevice(DataFolder);
            Android.Device.SendMapsTo("http://127.0.0.1:" + BackOffice.Server.Port);
            if (saveHost) new AppPreferences(Android.App.Application.Context).saveHostIP(StaticVariables.hostIP, false);
            Restart(settings);
        }

        /// <summary>Starts the app again on this device, as a new process: the library's statics start over.</summary>
        public string Restart(params string[] settings)
        {
            StaticVariables.initialLoad = false;
            StaticVariables.User = StaticVariables.UserFirstName = StaticVariables.AppVersion = "";
            StaticVariables.UserID = 0;
            StaticVariables.DeliveryDate = default(DateTime);
            StaticVariables.logo = null;
            StaticVariables.OutForDeliverySetting = null;
            StaticVariables.IsAppUpdateAllowed = false;
            StaticVariables.UseLeagueFont = true;
            foreach (var setting in settings) Android.Device.Set(setting);
            return Screen = Android.Device.Start(typeof(VanLogik_POD.MainActivity).Assembly);
        }

        public string Do(params string[] commands)
        {
            foreach (var command in commands) Screen = Android.Device.Execute(command);
            return Screen;
        }

        public string SignIn(int driver = 1, string password = "1111") =>
            Do("type editText_DriverID " + driver, "type editText_Password " + password, "tap button_driverlogin_signin");

        /// <summary>Signed in, on the route list of the seed's delivery day.</summary>
        public string OpenRoutes(int driver = 1, string password = "1111")
        {
            SignIn(driver, password);
            return Do("tap button_mainmenu_selectdate", "date datePicker1 2026-12-15", "tap button_selectmachine_continue");
        }

        /// <summary>Signed in as driver 1, who takes the seed day's free route and opens its drop list.</summary>
        public string TakeFirstRoute()
        {
            OpenRoutes();
            return Do("hold activity_ordroutelist_listview 0", "button OK", "item activity_ordroutelist_listview 0");
        }

        /// <summary>The line of the screen that shows the view with this id (the first after the given line).</summary>
        public string Line(string id, string after = null)
        {
            var lines = Screen.Split('\n');
            int start = after == null ? 0 : Array.FindIndex(lines, l => l.Contains(after));
            return lines.Skip(start).FirstOrDefault(l => l.TrimStart().StartsWith(id + " ")) ?? "";
        }

        /// <summary>The drop as the app cached it on the device.</summary>
        public static VanLogikDropItem Cached(int ormn) =>
            (VanLogikDropItem)DataOps.FromXML(StaticVariables.cacheDirectory + "DropItems/" + ormn + ".xml", typeof(VanLogikDropItem));

        public void Dispose() => BackOffice.Dispose();
    }
}
