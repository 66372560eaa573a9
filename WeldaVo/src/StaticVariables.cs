/*
 * Holds process-wide mutable fields that any code can read or assign, with no locking or
 * validation. AppPreferences sets hostIP and IsHttps whenever it saves or reads the stored host
 * settings.
 */
using System;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace WeldaVo
{
    public static class StaticVariables
    {
        public static DateTime DeliveryDate;
        public static string rootDirectory = "";
        public static string cacheDirectory = "";
        public static Android.Graphics.Bitmap logo = null;
        public static bool initialLoad = false;
        public static string User = "";
        public static string UserFirstName = "";
        public static bool UseLeagueFont = true;
        public static int UserID = 0;
        /// <summary>
        /// Stays empty until AppPreferences saves or reads the host address.
        /// </summary>
        public static string hostIP = "";
        /// <summary>
        /// Set together with hostIP, and false when no flag was ever stored.
        /// </summary>
        public static bool IsHttps = false;
        public static bool ShowAllRoutes = true;

        public static int ActiveImageIndex = 0;

        public static Lanvelio.VanLogikEmailSettings OutForDeliverySetting = null;
        public static bool IsAppUpdateAllowed = false;
        public static string AppVersion = string.Empty;
    }
}
