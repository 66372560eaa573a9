// Stand-in for Mono.Android's Android.App: the application context, activities run by the device, dialogs
// and pending intents.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Context context;
        public static Context Context
        {
            // Unlike Mono.Android, where Application.Context is read-only and supplied by the
            // runtime, this stub makes a bare Application on first read and lets any code replace
            // it.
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
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public enum Result { Canceled = 0, Ok = -1 }

    public class Activity : ContextThemeWrapper
    {
        internal View Content;
        /// <summary>The layout last set, as the device shows it.</summary>
        internal int ContentLayout;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual void OnBackPressed() => Finish();

        public virtual void SetContentView(int layoutResID)
        {
            ContentLayout = layoutResID;
            Content = Layouts.Inflate(this, layoutResID);
        }

        public View FindViewById(int id) => Content?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public LayoutInflater LayoutInflater => new LayoutInflater(this);

        public void RunOnUiThread(Action action) => Device.RunOnUiThread(action);
        public void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivityForResult(this, intent, requestCode);
        public void RequestPermissions(string[] permissions, int requestCode) => Device.RequestPermissions(this, permissions, requestCode);
        public virtual void Finish() => Device.Finish(this);

        internal void PerformCreate(Context context)
        {
            AttachBaseContext(context);
            OnCreate(null);
        }

        internal void PerformResume() => OnResume();
        internal void PerformActivityResult(int requestCode, Result resultCode) => OnActivityResult(requestCode, resultCode, null);
    }

    public class Dialog : Java.Lang.Object
    {
        internal readonly Activity Owner;
        internal bool Cancelable = true;
        internal Dialog(Context context) { Owner = context as Activity; }

        public void SetCancelable(bool flag) { Cancelable = flag; }
        public void Show() => Device.ShowDialog(this);
        public void Dismiss() => Device.CloseDialog(this);
    }

    public class AlertDialog : Dialog
    {
        internal string Title, Message;
        internal View View;
        internal readonly List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> Buttons = new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();

        protected AlertDialog(Context context) : base(context) { }

        public void SetTitle(string title) { Title = title; }
        public void SetMessage(string message) { Message = message; }
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => AddButton(text, handler);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => AddButton(text, handler);

        internal void AddButton(string text, EventHandler<DialogClickEventArgs> handler) =>
            Buttons.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }
            public Builder SetView(View view) { dialog.View = view; return this; }
            /// <summary>
            /// The positive and negative buttons are both kept in call order, with no role, and a
            /// second call adds another button, whereas Android's builder replaces the earlier one.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.AddButton(text, handler); return this; }
            /// <summary>
            /// Each call gives back the same dialog, whereas Android's builder makes a new dialog
            /// on every call.
            /// </summary>
            public AlertDialog Create() => dialog;

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }

    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        /// <summary>
        /// The style is ignored here, whereas Android switches between a spinner and a bar.
        /// </summary>
        public void SetProgressStyle(ProgressDialogStyle style) { }

        /// <summary>While the dialog shows, each new message shows as a device line too.</summary>
        public new void SetMessage(string message)
        {
            base.SetMessage(message);
            if (Device.Showing(this)) Device.Line("progress: " + message);
        }
    }

    public class PendingIntent : Java.Lang.Object
    {
        /// <summary>
        /// All arguments are ignored and the intent is never sent, whereas Android wraps the intent
        /// so that it can be broadcast later.
        /// </summary>
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, int flags) => new PendingIntent();
    }
}

namespace Android.Views
{
    public enum SoftInput { AdjustPan = 0x20 }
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

namespace ChrisJenx.Calligraphy
{
    /// <summary>Stand-in for the font library's wrapper: fonts are not drawn here, so it wraps the context as it is.</summary>
    public class CalligraphyContextWrapper : ContextWrapper
    {
        CalligraphyContextWrapper(Context @base) : base(@base) { }
        public static ContextWrapper Wrap(Context @base) => new CalligraphyContextWrapper(@base);
    }
}
