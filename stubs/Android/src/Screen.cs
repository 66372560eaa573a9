// The device stand-in's screen: the activity, its layout and each view with its id, kind, text, state,
// colour and image; list rows with their views; the open dialog; toasts and the device's lines.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Android
{
    static class Screen
    {
        public static string Print(Activity activity, List<Dialog> dialogs, List<string> lines)
        {
            var text = new StringBuilder();
            if (activity == null) text.AppendLine("(the app is closed)");
            else
            {
                text.AppendLine("== " + activity.GetType().Name + " : " + (activity.ContentLayout == 0 ? "(no layout)" : Layouts.Name("Layout", activity.ContentLayout)));
                if (activity.Content != null) View(text, activity.Content, "  ");
            }
            foreach (var dialog in dialogs.OfType<AlertDialog>()) Dialog(text, dialog);
            foreach (var line in lines) text.AppendLine(line);
            return text.ToString();
        }

        static void Dialog(StringBuilder text, AlertDialog dialog)
        {
            text.AppendLine((dialog is ProgressDialog ? "progress" : "dialog") + (dialog.Title == null ? "" : " \"" + dialog.Title + "\"") + ": " + Quote(dialog.Message));
            int field = 0;
            foreach (var view in dialog.View?.Descendants() ?? new View[0])
            {
                if (view is CheckBox check) text.AppendLine("  check " + Quote(check.Text) + (check.Checked ? " [x]" : " [ ]"));
                else if (view is EditText edit) text.AppendLine("  field " + ++field + " " + Quote(edit.Text));
            }
            if (dialog.Buttons.Count > 0) text.AppendLine("  buttons: " + string.Join(" ", dialog.Buttons.Select(b => "[" + b.Key + "]")));
        }

        static void View(StringBuilder text, View view, string indent)
        {
            bool named = view.Id != 0;
            if (named || !(view is ViewGroup)) text.AppendLine(indent + Describe(view));
            if (view.Visibility != ViewStates.Visible) return;
            string inner = named ? indent + "  " : indent;
            if (view is ListView list)
            {
                foreach (var row in list.Rows)
                {
                    text.AppendLine(inner + "row " + row.Key + ":");
                    View(text, row.Value, inner + "  ");
                }
            }
            else if (view is ViewGroup group && !(view is Xamarin.Controls.SignaturePadView) && !(view is DatePicker))
            {
                foreach (var child in group.Children) View(text, child, inner);
            }
        }

        static string Describe(View view)
        {
            var parts = new List<string> { view.Id == 0 ? "-" : Layouts.Name("Id", view.Id), view.GetType().Name };
            switch (view)
            {
                case CompoundButton check: parts.Add((check.Checked ? "[x] " : "[ ] ") + Quote(check.Text)); break;
                case EditText edit: parts.Add(Quote(edit.Text) + (edit.Text.Length == 0 && edit.Hint != null ? " hint=" + Quote(edit.Hint) : "")); break;
                case TextView label: parts.Add(Quote(label.Text)); break;
                case ImageView image: parts.Add("image=" + image.Image); break;
                case Spinner spinner:
                    parts.Add("items=[" + string.Join(" | ", spinner.Items) + "] selected=" + Quote(spinner.SelectedItem?.ToString() ?? "")); break;
                case DatePicker picker: parts.Add(picker.DateTime.ToString("yyyy-MM-dd")); break;
                case Xamarin.Controls.SignaturePadView pad: parts.Add(pad.IsBlank ? "blank" : "signed"); break;
                case ListView list: parts.Add(list.Rows.Count + " rows"); break;
            }
            if (view.ContentDescription != null) parts.Add("label=" + Quote(view.ContentDescription));
            if (view.Background != null) parts.Add("bg=" + view.Background);
            if (!view.Enabled) parts.Add("disabled");
            if (view.Visibility != ViewStates.Visible) parts.Add(view.Visibility.ToString().ToLowerInvariant());
            return string.Join("  ", parts);
        }

        static string Quote(string text) => "\"" + (text ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"";
    }
}
