// Stand-in for Mono.Android's Android.Widget: plain widget objects that keep their state and raise the events
// that Android raises (text changes, radio groups, spinner selection, list clicks), with no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        public enum BufferType { Normal, Spannable, Editable }

        string text = "";
        public TextView(Context context) : base(context) { }

        public string Hint { get; set; }
        public float TextSize { get; set; } = 14;
        public InputTypes InputType { get; set; }

        /// <summary>Setting the text raises TextChanged and AfterTextChanged, as Android does.</summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs(text));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public void SetText(string text, BufferType type) { Text = text; }
        public void SetHeight(int pixels) { }
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }
    public class Button : TextView { public Button(Context context) : base(context) { } }

    /// <summary>
    /// PerformClick only raises Click, so a click never toggles Checked here, while Android's
    /// compound buttons toggle on a click. There is also no CheckedChange event on the button.
    /// </summary>
    public class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context) : base(context) { }

        public virtual bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        /// <summary>Checking a button unchecks the others in its group and raises the group's CheckedChange.</summary>
        public override bool Checked
        {
            get { return base.Checked; }
            set
            {
                bool changed = base.Checked != value;
                base.Checked = value;
                if (value && changed && Parent is RadioGroup group) group.Checked(this);
            }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public Orientation Orientation { get; set; }
        public void SetGravity(GravityFlags gravity) { }
    }

    public class RelativeLayout : ViewGroup { public RelativeLayout(Context context) : base(context) { } }
    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }

        /// <summary>
        /// Carries no CheckedId, unlike Xamarin's arguments for this event.
        /// </summary>
        public class CheckedChangeEventArgs : EventArgs
        {
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>
        /// Only a button checked while already in the group unchecks the others. AddView does not,
        /// whereas Android's RadioGroup unchecks the previous button when a checked one is added.
        /// </summary>
        internal void Checked(RadioButton button)
        {
            foreach (var other in Children.OfType<RadioButton>().Where(b => b != button)) other.Checked = false;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs());
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        /// <summary>What the view shows, as the device prints it.</summary>
        internal string Image = "none";

        public void SetImageBitmap(Bitmap bitmap) { Image = bitmap == null ? "none" : "bitmap " + bitmap.Width + "x" + bitmap.Height; }
        public void SetImageResource(int resId) { Image = "drawable/" + Layouts.Name("Drawable", resId); }
    }

    public class ImageButton : ImageView { public ImageButton(Context context) : base(context) { } }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }
        public DateTime DateTime { get; private set; } = DateTime.Today;
        /// <summary>The month is counted from 0, as Android counts it.</summary>
        public void UpdateDate(int year, int month, int dayOfMonth) { DateTime = new DateTime(year, month + 1, dayOfMonth); }
    }

    public class Toast : Java.Lang.Object
    {
        string text;
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public void Show() => Device.Toast(text);
    }

    #region Adapters
    public interface IListAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface ISpinnerAdapter : IListAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public virtual Java.Lang.Object GetItem(int position) => null;
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class ArrayAdapter : BaseAdapter
    {
        internal readonly IList<string> Items;
        readonly Context context;

        public ArrayAdapter(Context context, int textViewResourceId, IList<string> objects)
        {
            this.context = context;
            Items = objects;
        }

        /// <summary>An adapter over a string-array of the app's resources.</summary>
        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId) =>
            new ArrayAdapter(context, textViewResId, Layouts.StringArray(textArrayResId));

        public void SetDropDownViewResource(int resource) { }
        public override int Count => Items.Count;
        public override Java.Lang.Object GetItem(int position) => Items[position];
        public override long GetItemId(int position) => position;
        /// <summary>
        /// Always builds a plain TextView and ignores the layout id given to the constructor, where
        /// Android inflates that layout.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) => new TextView(context) { Text = Items[position] };
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        /// <summary>
        /// Each item is turned into a string once, here, so GetItem gives the string rather than
        /// the T and later changes to the list are not seen, unlike Android's
        /// ArrayAdapter&lt;T&gt;.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
            : base(context, textViewResourceId, objects.Select(o => o.ToString()).ToList()) { }
    }

    public interface IExpandableListAdapter
    {
        int GroupCount { get; }
        int GetChildrenCount(int groupPosition);
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        public abstract int GroupCount { get; }
        public abstract bool HasStableIds { get; }
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract int GetChildrenCount(int groupPosition);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
    }
    #endregion

    #region Adapter views
    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        public class ItemClickEventArgs : EventArgs
        {
                public ItemClickEventArgs(int position, long id) { Position = position; Id = id; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(int position, long id) { Position = position; Id = id; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position, long id) { Position = position; Id = id; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class ListView : AdapterView
    {
        IListAdapter adapter;
        /// <summary>The rows as the last layout made them, each with its key ("3", or "GROUP/CHILD" in an expandable list).</summary>
        internal readonly List<KeyValuePair<string, View>> Rows = new List<KeyValuePair<string, View>>();
        internal bool NeedsLayout;

        public ListView(Context context) : base(context) { }

        public IListAdapter Adapter
        {
            get { return adapter; }
            set { adapter = value; NeedsLayout = true; }
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public void SetSelection(int position) { }

        /// <summary>Asks the adapter for its rows, as a layout pass does.</summary>
        internal virtual void Layout()
        {
            NeedsLayout = false;
            Rows.Clear();
            // Makes a fresh view for every item, never passing a convertView to reuse, where
            // Android builds only the rows on screen and recycles them.
            for (int i = 0; adapter != null && i < adapter.Count; i++) AddRow(i.ToString(), adapter.GetView(i, null, this));
        }

        protected void AddRow(string key, View row)
        {
            row.Parent = this;
            Rows.Add(new KeyValuePair<string, View>(key, row));
        }

        /// <summary>
        /// Rows are not searched, so FindViewById from a parent misses views inside rows, whereas
        /// Android finds them among the rows on screen.
        /// </summary>
        internal override IEnumerable<View> Descendants() => new View[] { this };

        internal virtual void Click(string key, bool hold)
        {
            if (!Rows.Any(r => r.Key == key)) throw new CommandException("no row " + key);
            int position = int.Parse(key);
            if (hold) ItemLongClick?.Invoke(this, new ItemLongClickEventArgs(position, adapter.GetItemId(position)));
            else ItemClick?.Invoke(this, new ItemClickEventArgs(position, adapter.GetItemId(position)));
        }
    }

    public class ExpandableListView : ListView
    {
        IExpandableListAdapter expandable;
        readonly HashSet<int> expanded = new HashSet<int>();

        public ExpandableListView(Context context) : base(context) { }

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            expandable = adapter;
            expanded.Clear();
            NeedsLayout = true;
        }

        public bool ExpandGroup(int groupPos)
        {
            NeedsLayout = true;
            return expanded.Add(groupPos);
        }

        internal override void Layout()
        {
            NeedsLayout = false;
            Rows.Clear();
            for (int group = 0; expandable != null && group < expandable.GroupCount; group++)
            {
                AddRow(group.ToString(), expandable.GetGroupView(group, expanded.Contains(group), null, this));
                if (!expanded.Contains(group)) continue;
                int count = expandable.GetChildrenCount(group);
                for (int child = 0; child < count; child++)
                    AddRow(group + "/" + child, expandable.GetChildView(group, child, child == count - 1, null, this));
            }
        }

        internal override void Click(string key, bool hold)
        {
            // A click on a child row does nothing and a group click only toggles its expansion.
            // There are no GroupClick or ChildClick events here, as Android raises.
            if (key.Contains("/")) return;
            int group = int.Parse(key);
            if (!expanded.Remove(group)) expanded.Add(group);
            NeedsLayout = true;
        }
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter adapter;
        public Spinner(Context context) : base(context) { }

        public int SelectedItemPosition { get; private set; } = -1;
        public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : adapter.GetItem(SelectedItemPosition);

        /// <summary>Given an adapter, the spinner selects item 0 and raises ItemSelected, as Android does.</summary>
        public ISpinnerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                adapter = value;
                SelectedItemPosition = -1;
                // ItemSelected for item 0 is raised at once, during the assignment, so a handler
                // added afterwards misses it. Android raises it later, after layout, so such a
                // handler still gets it.
                if (adapter != null && adapter.Count > 0) SetSelection(0);
            }
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public void SetSelection(int position)
        {
            if (position == SelectedItemPosition) return;
            SelectedItemPosition = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position, adapter.GetItemId(position)));
        }

        internal IEnumerable<string> Items => Enumerable.Range(0, adapter?.Count ?? 0).Select(i => adapter.GetItem(i)?.ToString());
    }
    #endregion
}
