// Stand-in for Mono.Android's Android.Views and Android.Text: plain view objects, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags { Center = 17 }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public Java.Lang.Object Tag { get; set; }
        public Android.OS.IBinder WindowToken { get; } = new Android.OS.Binder();
        /// <summary>The label a layout gives a view that shows no text (android:contentDescription).</summary>
        internal string ContentDescription;
        internal Color? Background;
        internal ViewGroup Parent;

        public event EventHandler Click;

        public bool PerformClick()
        {
            if (Click == null) return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public void SetBackgroundColor(Color color) { Background = color; }
        public void SetMinimumHeight(int minHeight) { }

        public View FindViewById(int id) => Descendants().FirstOrDefault(v => v.Id == id && id != 0);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual IEnumerable<View> Descendants() { yield return this; }

        /// <summary>Shown unless it or a parent is invisible or gone.</summary>
        internal bool Shown => Visibility == ViewStates.Visible && (Parent == null || Parent.Shown);
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();
        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child)
        {
            // A child that already has a parent is added here but stays in the old group's list
            // too, where Android throws IllegalStateException.
            child.Parent = this;
            Children.Add(child);
        }

        internal override IEnumerable<View> Descendants() => new View[] { this }.Concat(Children.SelectMany(c => c.Descendants()));
    }

    public class ContextThemeWrapper : ContextWrapper { }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }

        /// <summary>
        /// Ignores root: the view comes back unattached, where Android attaches it to a non-null
        /// root and returns the root.
        /// </summary>
        public View Inflate(int resource, ViewGroup root) => Layouts.Inflate(context, resource);
    }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, int flags) => true;
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes { ClassText = 1, ClassNumber = 2, TextVariationPassword = 128 }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text) { Text = text; }
        public IEnumerable<char> Text { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs { }
}

namespace Android.OS
{
    public interface IBinder { }
    public class Binder : Java.Lang.Object, IBinder { }
}
