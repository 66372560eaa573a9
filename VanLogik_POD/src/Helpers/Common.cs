/*
 * Builds and shows a dialog that asks for the app's host IP, with a spacer and an HTTPS checkbox
 * under the input, and on save hands both values to AppPreferences before running the optional
 * callback.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using WeldaVo;

namespace VanLogik_POD.Helpers
{
  internal  class Common
    {
        public static void CreateAndShowIPDialog(Context context,Action action= null) {

            AppPreferences appPref = new AppPreferences(context);

            AlertDialog.Builder alert = new AlertDialog.Builder(context);
            alert.SetMessage("Please enter host IP for app");
            // With back-dismissal off and only the save button, the dialog closes only through
            // saving, so the callback runs only after a value is stored.
            alert.SetCancelable(false);

            var edittext = new EditText(context);
            var viewspace = new TextView(context);
            viewspace.SetHeight(10);
            var chk = new CheckBox(context);
            chk.Text = "Is Https";


            var layout = new LinearLayout(context);

            layout.AddView(edittext);
            layout.AddView(viewspace);
            layout.AddView(chk);

            layout.Orientation = Orientation.Vertical;
            layout.SetGravity(GravityFlags.Center);

            alert.SetView(layout);

            alert.SetPositiveButton("Save New IP", (senderAlert, args) =>
               {

                   appPref.saveHostIP(edittext.Text, chk.Checked);
                   action?.Invoke();
               });

            alert.Show();

        }

    }
}
