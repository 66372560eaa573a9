// Stand-in for Mono.Android's Android.Content and Android.Preferences: contexts and shared preferences kept
// in a file in the device's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LocationService = "location";
        public const string TelephonyService = "phone";
        public const string InputMethodService = "input_method";

        public virtual string PackageName => Device.PackageName;
        public PM.PackageManager PackageManager => Device.PackageManager;
        public PM.ApplicationInfo ApplicationInfo => new PM.ApplicationInfo { PackageName = PackageName };
        /// <summary>
        /// Every context gets the system resources here, whereas on Android a context gives its own
        /// app's resources.
        /// </summary>
        public Res.Resources Resources => Res.Resources.System;
        public object GetSystemService(string name) => Device.SystemService(name);
        public void StartActivity(Intent intent) => Device.StartActivity(intent);
        public void StartActivity(Type type) => Device.StartActivity(new Intent(this, type));
    }

    public class ContextWrapper : Context
    {
        public Context BaseContext { get; private set; }
        public ContextWrapper() { }
        public ContextWrapper(Context baseContext) { BaseContext = baseContext; }
        /// <summary>
        /// A second attach simply replaces the base here, whereas Android's ContextWrapper throws
        /// when a base context is already set.
        /// </summary>
        protected virtual void AttachBaseContext(Context @base) { BaseContext = @base; }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 1, NewTask = 0x10000000, NoHistory = 0x40000000, ExcludeFromRecents = 0x800000 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        internal string Action, MimeType;
        internal Android.Net.Uri Data;
        internal Type Component;
        internal ActivityFlags Flags;
        internal readonly Dictionary<string, Java.Lang.Object> Extras = new Dictionary<string, Java.Lang.Object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = type; }

        public Intent PutExtra(string name, Java.Lang.Object value) { Extras[name] = value; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        /// <summary>
        /// The category is dropped here, whereas Android adds it to the intent.
        /// </summary>
        public Intent AddCategory(string category) => this;
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; MimeType = type; return this; }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
    }

    /// <summary>Preferences of one file; an editor's changes reach the file on Commit.</summary>
    class SharedPreferencesFile : ISharedPreferences
    {
        readonly string path;
        public SharedPreferencesFile(string path) { this.path = path; }

        Dictionary<string, XElement> Read() => File.Exists(path)
            ? XDocument.Load(path).Root.Elements().ToDictionary(e => (string)e.Attribute("name"))
            : new Dictionary<string, XElement>();

        public string GetString(string key, string defValue) => Read().TryGetValue(key, out var e) ? e.Value : defValue;
        public bool GetBoolean(string key, bool defValue) => Read().TryGetValue(key, out var e) ? (bool)e.Attribute("value") : defValue;
        public ISharedPreferencesEditor Edit() => new Editor(this);

        class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferencesFile prefs;
            readonly Dictionary<string, XElement> changes = new Dictionary<string, XElement>();
            public Editor(SharedPreferencesFile prefs) { this.prefs = prefs; }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = new XElement("string", new XAttribute("name", key), value);
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                changes[key] = new XElement("boolean", new XAttribute("name", key), new XAttribute("value", value));
                return this;
            }

            public bool Commit()
            {
                var all = prefs.Read();
                foreach (var change in changes) all[change.Key] = change.Value;
                changes.Clear();
                Directory.CreateDirectory(Path.GetDirectoryName(prefs.path));
                new XDocument(new XElement("map", all.Values)).Save(prefs.path);
                // The result is true whenever Save returns, and a failed write throws instead of
                // giving false as Android does.
                return true;
            }
        }
    }
}

namespace Android.Preferences
{
    using Android.Content;

    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) =>
            new SharedPreferencesFile(Path.Combine(Device.DataFolder, "shared_prefs", context.PackageName + "_preferences.xml"));
    }
}
