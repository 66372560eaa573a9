// The device stand-in's commands: what a user does on the phone, one command a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
    public static partial class Device
    {
        public const string Help = "commands: screen | tap ID | tap LIST ROW ID | item LIST ROW | hold LIST ROW | type ID TEXT | type LIST ROW ID TEXT | "
            + "pick ID TEXT | date ID YYYY-MM-DD | button TEXT | sign ID | photo FILE | photo - | gps LAT LNG | place LAT LNG ADDRESS | "
            + "set gps|network|sim|mobile|installs on|off | set permission NAME granted|refused | back | quit";

        /// <summary>Carries out one command and gives the screen after it.</summary>
        public static string Execute(string command)
        {
            string[] words = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) Guard(() => Run(words[0].ToLowerInvariant(), words.Skip(1).ToArray(), command));
            return Settle();
        }

        static AlertDialog TopDialog => CurrentDialogs.OfType<AlertDialog>().LastOrDefault();

        static void Run(string verb, string[] args, string command)
        {
            string Rest(int skip) => string.Join(" ", command.Trim().Split(new[] { ' ' }, skip + 2, StringSplitOptions.RemoveEmptyEntries).Skip(skip + 1)).Replace("\\n", "\n");
            switch (verb)
            {
                case "screen": return;
                case "gps":
                    LastFix = new Xamarin.Essentials.Location(Number(args[0]), Number(args[1]));
                    foreach (var listener in LocationListeners.ToList())
                        listener.OnLocationChanged(new Locations.Location { Latitude = LastFix.Latitude, Longitude = LastFix.Longitude });
                    return;
                case "place":
                    Places.Add(new System.Collections.Generic.KeyValuePair<string, Xamarin.Essentials.Location>(Rest(2), new Xamarin.Essentials.Location(Number(args[0]), Number(args[1]))));
                    return;
                case "set": Set(Rest(0)); return;
                case "photo": Photo(Rest(0)); return;
            }
            if (Current == null) throw new CommandException("the app is closed");
            var dialog = TopDialog;
            if (verb == "back")
            {
                if (dialog == null) Current.OnBackPressed();
                else if (dialog.Cancelable) dialogs.Remove(dialog);
                return;
            }
            if (dialog != null) { DialogCommand(dialog, verb, args, Rest); return; }
            switch (verb)
            {
                case "tap": Tap(args.Length >= 3 ? RowView(args[0], args[1], args[2]) : Find<View>(args[0])); return;
                case "item":
                case "hold": Find<ListView>(args[0]).Click(args[1], verb == "hold"); return;
                case "type":
                    if (Find<View>(args[0]) is ListView) Usable(RowView(args[0], args[1], args[2]) as EditText).Text = Rest(3);
                    else Usable(Find<EditText>(args[0])).Text = Rest(1);
                    return;
                case "pick":
                    var spinner = Usable(Find<Spinner>(args[0]));
                    int index = spinner.Items.ToList().FindIndex(i => string.Equals(i, Rest(1), StringComparison.OrdinalIgnoreCase));
                    if (index < 0) throw new CommandException("no item '" + Rest(1) + "' in " + args[0]);
                    spinner.SetSelection(index);
                    return;
                case "date":
                    var date = DateTime.ParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    // The month passed on is zero-based, as UpdateDate expects, so 2024-03-05
                    // becomes UpdateDate(2024, 2, 5).
                    Usable(Find<DatePicker>(args[0])).UpdateDate(date.Year, date.Month - 1, date.Day);
                    return;
                case "sign": Usable(Find<Xamarin.Controls.SignaturePadView>(args[0])).AddStroke(); return;
                default: throw new CommandException(Help);
            }
        }

        /// <summary>A modal dialog takes the commands while it is open.</summary>
        static void DialogCommand(AlertDialog dialog, string verb, string[] args, Func<int, string> rest)
        {
            var fields = dialog.View?.Descendants().OfType<EditText>().ToList();
            if (verb == "type" && fields != null && int.TryParse(args[0], out int field) && field >= 1 && field <= fields.Count)
            {
                fields[field - 1].Text = rest(1);
                return;
            }
            if (verb != "button") throw new CommandException("a dialog is open: answer it with button TEXT (or type N TEXT for its field N)");
            string text = rest(0);
            var check = dialog.View?.Descendants().OfType<CheckBox>().FirstOrDefault(c => string.Equals(c.Text, text, StringComparison.OrdinalIgnoreCase));
            if (check != null)
            {
                check.Checked = !check.Checked;
                return;
            }
            int which = dialog.Buttons.FindIndex(b => string.Equals(b.Key, text, StringComparison.OrdinalIgnoreCase));
            if (which < 0) throw new CommandException("the dialog has no button '" + text + "'");
            // The dialog is closed before its handler runs, so a handler that shows another dialog
            // leaves that dialog on top.
            dialogs.Remove(dialog);
            dialog.Buttons[which].Value?.Invoke(dialog, new DialogClickEventArgs());
        }

        /// <summary>A device setting: "gps off", "permission CAMERA refused", ...</summary>
        public static void Set(string setting)
        {
            string[] args = setting.Split(' ');
            bool on = args.Length > 1 && (args[1] == "on" || args[1] == "allowed" || args[1] == "granted");
            switch (args[0])
            {
                case "gps": GpsOn = on; break;
                case "network": NetworkOn = on; break;
                case "sim": SimPresent = on; break;
                case "mobile": MobileNetwork = on; break;
                case "installs": InstallsAllowed = on; break;
                case "permission":
                    string permission = args[1].Contains(".") ? args[1] : "android.permission." + args[1].ToUpperInvariant();
                    bool grant = args[2] == "granted";
                    if (grant) refused.Remove(permission); else refused.Add(permission);
                    if (!grant && File.Exists(PermissionsFile)) File.WriteAllLines(PermissionsFile, Granted().Where(p => p != permission));
                    break;
                default: throw new CommandException(Help);
            }
        }

        /// <summary>Answers the open camera request with a picture file, or cancels it with "-".</summary>
        static void Photo(string file)
        {
            if (cameraActivity == null) throw new CommandException("no camera request is open");
            var activity = cameraActivity;
            cameraActivity = null;
            if (file != "-") File.Copy(file, cameraFile, true);
            activity.PerformActivityResult(cameraRequest, file == "-" ? Result.Canceled : Result.Ok);
        }

        static void Tap(View view)
        {
            Usable(view);
            if (view is RadioButton radio) radio.Checked = true;
            else if (view is CheckBox check) check.Checked = !check.Checked;
            view.PerformClick();
        }

        static T Usable<T>(T view) where T : View
        {
            if (view == null) throw new CommandException("no such view here");
            if (!view.Shown || !view.Enabled) throw new CommandException(Layouts.Name("Id", view.Id) + " is " + (view.Shown ? "disabled" : "not shown"));
            return view;
        }

        static T Find<T>(string id) where T : View
        {
            var view = Current.FindViewById(Layouts.Id("Id", id)) as T;
            if (view == null) throw new CommandException("no " + typeof(T).Name + " '" + id + "' on this screen");
            return view;
        }

        static View RowView(string list, string row, string id)
        {
            var rows = Find<ListView>(list).Rows;
            var found = rows.FirstOrDefault(r => r.Key == row).Value ?? throw new CommandException("no row " + row + " in " + list);
            return found.FindViewById(Layouts.Id("Id", id)) ?? throw new CommandException("no view '" + id + "' in row " + row);
        }

        static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);
    }
}

namespace Android
{
    /// <summary>A command the device can't carry out; the app goes on.</summary>
    public class CommandException : Exception
    {
        public CommandException(string message) : base(message) { }
    }
}
