// Stand-in for Mono.Android's Android.App: the application context and activities.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Context context;
        public static Context Context
        {
            get { return context ?? (context = new Application()); }
            set { context = value; }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Views.SoftInput WindowSoftInputMode { get; set; }
    }

    public class Activity : ContextWrapper
    {
        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual void SetContentView(int layoutResID) { ContentLayout = layoutResID; }

        /// <summary>The layout last set, as the device shows it.</summary>
        public int ContentLayout { get; private set; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Views
{
    public enum SoftInput { AdjustPan = 0x20 }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}

namespace Android.Database
{
    public interface ICursor { }
}

namespace Android.Widget
{
    public class Toast : Java.Lang.Object { }
}

namespace Android.Util
{
    public static class Log { }
}

namespace ChrisJenx.Calligraphy
{
    /// <summary>Stand-in for the font library's wrapper: fonts are not drawn here, so it wraps the context as it is.</summary>
    public class CalligraphyContextWrapper : ContextWrapper
    {
        CalligraphyContextWrapper(Context @base) : base(@base) { }
        public static ContextWrapper Wrap(Context @base) => new CalligraphyContextWrapper(@base);
    }
}
