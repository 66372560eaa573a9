// The device stand-in's resources: the app's Resource class (made from Resources/ at build time) and the
// manifest, layout, values, drawable and xml files beside the app's assembly; layouts inflate into the stand-in's views.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
    static class Layouts
    {
        internal static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static Type resource;
        internal static string AppFolder = AppDomain.CurrentDomain.BaseDirectory;

        internal static void Init(Assembly app)
        {
            AppFolder = Path.GetDirectoryName(new Uri(app.CodeBase).LocalPath);
            resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
        }

        static IEnumerable<FieldInfo> Fields(string kind) =>
            resource?.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0];

        /// <summary>A resource's id by its kind and name; 0 when there is none.</summary>
        internal static int Id(string kind, string name) => (int?)Fields(kind).FirstOrDefault(f => f.Name == name)?.GetValue(null) ?? 0;

        internal static string Name(string kind, int id) => Fields(kind).FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name ?? id.ToString();

        static string Folder(string kind) => Path.Combine(AppFolder, "Resources", kind);

        internal static XDocument Manifest() => XDocument.Load(Path.Combine(AppFolder, "Properties", "AndroidManifest.xml"));

        /// <summary>The XML resource that a reference such as "@xml/file_paths" names.</summary>
        internal static XDocument XmlResource(string reference) => XDocument.Load(Path.Combine(Folder("xml"), reference.Substring("@xml/".Length) + ".xml"));

        internal static string DrawableFile(int id) =>
            id == 0 ? null : Directory.GetFiles(Folder("drawable"), Name("Drawable", id) + ".*").FirstOrDefault();

        internal static IList<string> StringArray(int id) => Directory.GetFiles(Folder("values"), "*.xml")
            .SelectMany(f => XDocument.Load(f).Root.Elements("string-array"))
            .First(a => (string)a.Attribute("name") == Name("Array", id)).Elements("item").Select(i => i.Value).ToList();

        internal static View Inflate(Context context, int layout) =>
            Build(context, XDocument.Load(Path.Combine(Folder("layout"), Name("Layout", layout) + ".xml")).Root);

        static readonly Dictionary<string, Func<Context, View>> kinds = new Dictionary<string, Func<Context, View>>
        {
            { "LinearLayout", c => new LinearLayout(c) }, { "RelativeLayout", c => new RelativeLayout(c) }, { "FrameLayout", c => new FrameLayout(c) },
            { "TextView", c => new TextView(c) }, { "EditText", c => new EditText(c) }, { "Button", c => new Button(c) },
            { "CheckBox", c => new CheckBox(c) }, { "RadioButton", c => new RadioButton(c) }, { "RadioGroup", c => new RadioGroup(c) },
            { "ImageView", c => new ImageView(c) }, { "ImageButton", c => new ImageButton(c) }, { "ListView", c => new ListView(c) },
            { "ExpandableListView", c => new ExpandableListView(c) }, { "Spinner", c => new Spinner(c) }, { "DatePicker", c => new DatePicker(c) },
            { "SignaturePadView", c => new Xamarin.Controls.SignaturePadView(c) },
        };

        static View Build(Context context, XElement element)
        {
            string kind = element.Name.LocalName.Split('.').Last();
            // Only the view kinds listed in kinds inflate, whereas Android's inflater loads any
            // View class that a tag names.
            if (!kinds.TryGetValue(kind, out var make)) throw new NotSupportedException("layout view " + element.Name.LocalName);
            View view = make(context);
            string Attr(string name) => (string)element.Attribute(android + name);
            if (Attr("id") != null) view.Id = Id("Id", Attr("id").Split('/').Last());
            if (view is TextView text)
            {
                text.Text = Attr("text") ?? "";
                text.Hint = Attr("hint");
            }
            if (Attr("checked") == "true") ((CompoundButton)view).Checked = true;
            if (view is ImageView image && Attr("src") != null) image.SetImageResource(Id("Drawable", Attr("src").Split('/').Last()));
            // Only these few android attributes are read, so layout sizes, margins, styles and
            // other attributes have no effect on the built views.
            if (Attr("visibility") != null) view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), Attr("visibility"), true);
            view.Enabled = Attr("enabled") != "false";
            view.ContentDescription = Attr("contentDescription");
            if (view is ViewGroup group)
                foreach (var child in element.Elements()) group.AddView(Build(context, child));
            return view;
        }
    }
}
