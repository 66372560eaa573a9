/*
 * Tells a drop's contact that their delivery is on its way, with an estimated travel time. The
 * public entry point returns at once when StaticVariables.OutForDeliverySetting is null. Otherwise
 * it stores the caller's activity in a shared static field and gets an ETA by geocoding the drop
 * address against the device's last known location. It then hands that ETA to the email sender,
 * the SMS sender or both, as the setting's flags allow, and sends nothing when the ETA is empty. A
 * separate check confirms that both the GPS and network location providers are on, and warns the
 * user with a dialog when they are not.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.PM;
using Android.Locations;
using Android.Support.V4.Content;
using Android.Telephony;
using Android.Util;
using WeldaVo;
using WeldaVo.DataAquisition;
using WeldaVo.Lanvelio;
using Xamarin.Essentials;

namespace VanLogik_POD.Classes
{
    class OutForDelivery
    {
        #region Global Variables

        /// <summary>
        /// Set on each call to SendOutForDeliveryMessage and read by the SMS path for its
        /// permission check and request; all calls share it, so the latest caller's activity is the
        /// one used.
        /// </summary>
        static MainActivity _mainActivity;
        #endregion
        #region public Methods
        public static async void SendOutForDeliveryMessage(string dropAddress, string pContactName, string pContactEmailAddress, string pContactPhoneNumber, MainActivity mainActivity)
        {
            if (StaticVariables.OutForDeliverySetting == null)
            {
                return; 
            }

            _mainActivity = mainActivity;
            string strETA = await GetETA(dropAddress);


            // An empty ETA means GetETA threw or could not find either end, and then neither
            // message is sent.
            if (!string.IsNullOrWhiteSpace(strETA))
            {
                // When both flags are set, the SMS is attempted first, but the email send runs on
                // its own background task, so neither waits for the other.
                if (StaticVariables.OutForDeliverySetting.CanSendEmail && StaticVariables.OutForDeliverySetting.CanSendTextMessage)
                {
                    SendOutForDeliveryTextMessage(pContactPhoneNumber, pContactName, strETA);
                    SendOutForDeliveryEmail(pContactEmailAddress, pContactName, strETA);
                }
                else if (StaticVariables.OutForDeliverySetting.CanSendEmail)
                {
                    SendOutForDeliveryEmail(pContactEmailAddress, pContactName, strETA);
                }
                else if (StaticVariables.OutForDeliverySetting.CanSendTextMessage)
                {
                    SendOutForDeliveryTextMessage(pContactPhoneNumber, pContactName, strETA);
                }
            }
        }
        #endregion
        #region private Methods
        static void SendOutForDeliveryEmail(string pContactEmailAddress, string pContactName, string strETA)
        {
            // A blank or non-matching address is skipped with no notice.
            if (IsValidEmail(pContactEmailAddress))
            {
                // The send runs on the thread pool, and any exception inside it is caught and
                // dropped, so the caller never sees a failure.
                Task.Run(() =>
                {
                    EmailMessageDetails objMessage = new EmailMessageDetails();

                    try
                    {
                        objMessage.ETA = strETA;
                        objMessage.ReceipentEmailAddress = pContactEmailAddress;
                        objMessage.ReceipentName = pContactName;

                        VanLogik.SendOutForDeliveryEmail(objMessage);
                    }
                    catch (Exception)
                    {
                    }
                });
            }
        }
        static void SendOutForDeliveryTextMessage(string pContactPhoneNumber, string pContactName, string strETA)
        {
            // Without SMS permission this message is not sent; the permission is requested instead
            // with request code 1.
            if (ContextCompat.CheckSelfPermission(_mainActivity, Android.Manifest.Permission.SendSms) == Permission.Granted)
            {
                if (IsValidPhoneNumber(pContactPhoneNumber))
                {
                    TelephonyManager systemService = (TelephonyManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.TelephonyService);
                    // Sends only when the device reports at least one phone slot, a SIM that is
                    // present and a known network type; otherwise nothing happens.
                    if (systemService.PhoneCount > 0
                        && systemService.SimState != SimState.Absent
                        && systemService.NetworkType != NetworkType.Unknown)
                    {

                        string sms = "Hi " + pContactName + "," +
                                        Environment.NewLine + "Your drop is out for delivery and will be delivered in approximately "
                                        + strETA + ".";

                        Android.Telephony.SmsManager smsManager = Android.Telephony.SmsManager.Default;
                        // Both pending intents use request code 0, one with action "SMS_SENT" and
                        // one with action "SMS_DELIVERED", and go to the SMS service for its sent
                        // and delivered results.
                        Android.App.PendingIntent sentPI = Android.App.PendingIntent.GetBroadcast(Android.App.Application.Context, 0, new Android.Content.Intent("SMS_SENT"), 0);
                        Android.App.PendingIntent deliveredPI = Android.App.PendingIntent.GetBroadcast(Android.App.Application.Context, 0, new Android.Content.Intent("SMS_DELIVERED"), 0);
                        smsManager.SendTextMessage(pContactPhoneNumber, null, sms, sentPI, deliveredPI);

                    }
                }
            }
            else
            {
                Android.Support.V4.App.ActivityCompat.RequestPermissions(_mainActivity, new String[] { Android.Manifest.Permission.SendSms }, 1);
            }
        }

        static async Task<string> GetETA(string dropAddress)
        {
            string result = string.Empty;

            try
            {
                // Multi-line addresses are flattened before geocoding, for example "1 High
                // St\r\nLeeds" becomes "1 High St, Leeds".
                dropAddress = dropAddress.Replace("\r\n", ", ");

                // Uses the cached last known fix rather than asking for a fresh one, so this can
                // be null.
                var currentLocation = await Geolocation.GetLastKnownLocationAsync();
                // Only the first geocoding match is used.
                var dropLocation = (await Geocoding.GetLocationsAsync(dropAddress))?.FirstOrDefault();

                if (currentLocation != null && dropLocation != null)
                {
                    // Origin and destination are passed as "lat,long" strings, and the duration
                    // text of the first row's first element becomes the ETA.
                    var objDistanceMatrix = new DistanceMatrix().GetDistanceMatrix(currentLocation.Latitude + "," + currentLocation.Longitude, dropLocation.Latitude + "," + dropLocation.Longitude);
                    result = objDistanceMatrix.rows[0].elements[0].duration.text;
                }
            }
            catch (Exception)
            {

            }

            // Stays string.Empty after any exception, including an empty rows or elements list.
            return result;
        }

        static bool IsValidEmail(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && Patterns.EmailAddress.Matcher(email).Matches();
        }

        static bool IsValidPhoneNumber(string number)
        {
            // Needs at least 10 characters as well as a match against Android's phone pattern, so
            // "12345" fails on length alone.
            return !string.IsNullOrWhiteSpace(number) && number.Length >= 10 && Patterns.Phone.Matcher(number).Matches();
        }

        public static bool CheckIfLocationEnable(Android.App.Activity activity)
        {
            LocationManager locationManager = (LocationManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.LocationService);
            bool gps_enabled = locationManager.IsProviderEnabled(LocationManager.GpsProvider);
            bool network_enabled = locationManager.IsProviderEnabled(LocationManager.NetworkProvider);
            // Both providers must be on; if either is off, a warning dialog is shown and false is
            // returned.
            if (!gps_enabled || !network_enabled)
                DisplayMessage("Please turn on the location before proceeding.", activity);

            return (gps_enabled && network_enabled);
        }

        static void DisplayMessage(string message, Android.App.Activity activity)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(activity);

            var dialog = builder.Create();
            dialog.SetMessage(message);
            // The dialog cannot be cancelled, so only the OK button, which does nothing else,
            // closes it.
            dialog.SetCancelable(false);
            dialog.SetButton("OK", (c, ev) =>
            {
                return;
            });
            dialog.Show();
        }

        #endregion

    }
}
