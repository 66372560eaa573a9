/*
 * Drives the app through a Phone that has its own back office, and checks the start-up path: the
 * host dialog on first start, the password-guarded configure button, the cached logo, drops cached
 * on disk, sign-in, the main-menu ticks, the permission prompt, the back button, and the order of
 * a base activity's set-up steps. Each check reads either the screen text that phone.Screen,
 * phone.Do and phone.Restart give back, or the lines the back office logged. StaticVariables are
 * static, so some tests clear or set them before a restart, and their values carry over to later
 * code in the same process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using WeldaVo;
using Xunit;

namespace Tests
{
    public class HostAddressTests
    {
        [Fact]
        public void FirstStartAsksForTheHostAndLaterStartsDoNot()
        {
            // With saveHost false, no host is stored, so the first screen must be the host dialog,
            // as the next assert checks.
            using (var phone = new Phone(saveHost: false))
            {
                string host = "127.0.0.1:" + phone.BackOffice.Server.Port;
                Assert.Contains("dialog: \"Please enter host IP for app\"", phone.Screen);
                // Is Https is pressed twice so that https ends up off again, which the last assert
                // of this test expects to survive the restart.
                phone.Do("type 1 " + host, "button Is Https", "button Is Https", "button Save New IP");
                Assert.Contains(": drv_login", phone.Screen);

                // Clearing the in-memory host before the restart means the later Assert.Equal can
                // only pass if the app read the host back from what it saved.
                StaticVariables.hostIP = "";
                phone.Restart();
                Assert.Contains(": drv_login", phone.Screen);
                Assert.DoesNotContain("dialog:", phone.Screen);
                Assert.Equal(host, StaticVariables.hostIP);
                Assert.False(StaticVariables.IsHttps);
            }
        }

        [Fact]
        public void ConfigureAsksAgainOnlyWithThePassword()
        {
            using (var phone = new Phone())
            {
                // 1234 must be refused and 9999 accepted; the expected message keeps its double
                // space exactly as the app shows it.
                phone.Do("tap button_driverlogin_configure", "type 1 1234", "button OK");
                Assert.Contains("dialog: \"Please  enter valid password.\"", phone.Screen);

                phone.Do("button OK", "tap button_driverlogin_configure", "type 1 9999", "button OK");
                Assert.Contains("dialog: \"Please enter host IP for app\"", phone.Screen);
            }
        }
    }

    public class StartUpTests
    {
        [Fact]
        public void LogoComesFromTheBackOfficeAndIsKeptForWhenItIsDown()
        {
            using (var phone = new Phone())
            {
                Assert.Contains("imageView_header_logo  ImageView  image=bitmap 1x1", phone.Screen);
                // The logo must also be written under the device's sdcard folder, so that it is
                // there for the restart below.
                string logo = Path.Combine(phone.DataFolder, "sdcard", "Lanvelio/Vanlogik/logo.png");
                Assert.True(File.Exists(logo));

                // The back office is shut before the restart, so the logo on the second start can
                // only come from the copy kept on the device.
                phone.BackOffice.Dispose();
                phone.Restart();
                Assert.Contains("imageView_header_logo  ImageView  image=bitmap 1x1", phone.Screen);
            }
        }

        [Fact]
        public void DropsCachedOnTheDeviceAreLoaded()
        {
            using (var phone = new Phone())
            {
                // The cached drop has InSync false and DeliveryStatus 1; the test expects its row
                // to show green and the back office to log an update carrying the same status and
                // accepted-by name.
                var cached = new WeldaVo.Lanvelio.VanLogikDropItem
                {
                    ORMN = 101, ORDAMN = 10, DeliveryStatus = 1, DeliveryAcceptedBy = "Mia", InSync = false,
                    OrderLines = new WeldaVo.Lanvelio.VanLogikDropItemLine[0], Messages = new WeldaVo.Lanvelio.VanLogikMessageItem[0],
                };
                // Written before the restart so that the app finds it while starting.
                DataOps.ToXML(cached, StaticVariables.cacheDirectory + "DropItems/101.xml");
                phone.Restart();

                phone.TakeFirstRoute();
                Assert.Contains("bg=#96ffb7", phone.Line("rl_lst_item", "row 0:"));
                Assert.Contains("VanLogikUpdateDeliveryStatus drop 101 status 1 accepted-by 'Mia'", phone.BackOffice.Log);
            }
        }
    }

    public class SignInTests
    {
        [Fact]
        public void DriverAndPasswordAreCheckedAgainstTheBackOffice()
        {
            using (var phone = new Phone())
            {
                // Driver 1 with 2222 must be refused; after the dialog is closed, the same driver
                // with 1111 must reach the main menu.
                phone.SignIn(1, "2222");
                Assert.Contains("dialog: \"Invalid Driver Id Or Password.\"", phone.Screen);

                phone.Do("button OK");
                phone.SignIn(1, "1111");
                Assert.Contains(": main_menu", phone.Screen);
                Assert.Contains("\"You are logged in as Ann Walker (ID: 1)\"", phone.Screen);
                // Waits up to 100 × 20 ms, about 2 s, because the out-for-delivery setting is
                // expected to arrive some time after the main menu is already shown.
                for (int i = 0; i < 100 && StaticVariables.OutForDeliverySetting == null; i++) System.Threading.Thread.Sleep(20);
                Assert.True(StaticVariables.OutForDeliverySetting.IsSendETAViaButton);
            }
        }
    }

    public class MainMenuTests
    {
        [Fact]
        public void TicksAndGreenDayWhenCommittedAndAllMarkedThenSignOut()
        {
            using (var phone = new Phone())
            {
                phone.SignIn();
                Assert.Contains("[ ] \"Routes committed\"", phone.Screen);
                Assert.Contains("bg=#ffffff", phone.Line("button_mainmenu_selectdate"));

                phone.OpenRoutes();
                // Holding the first route row and confirming, then syncing, must return to the
                // main menu with both ticks set and the date button turned green.
                phone.Do("hold activity_ordroutelist_listview 0", "button OK", "tap button_ordlist_sync");
                Assert.Contains(": main_menu", phone.Screen);
                Assert.Contains("[x] \"Routes committed\"", phone.Screen);
                Assert.Contains("[x] \"All orders marked for delivery\"", phone.Screen);
                Assert.Contains("bg=#96ffb7", phone.Line("button_mainmenu_selectdate"));

                phone.Do("tap textView_header_back");
                Assert.Contains(": drv_login", phone.Screen);
            }
        }
    }

    public class PermissionTests
    {
        [Fact]
        public void PermissionsAreAskedOnResumeOnce()
        {
            using (var phone = new Phone())
            {
                Assert.Contains("device: permissions asked: WRITE_EXTERNAL_STORAGE granted, CAMERA granted", phone.Screen);
                // Restart returns the new screen text, and the permission line must not appear in
                // it a second time.
                Assert.DoesNotContain("permissions asked", phone.Restart());
            }
        }

        [Fact]
        public void ARefusalOpensTheAppSettingsAndClosesTheApp()
        {
            // The device script refuses the camera permission, so the app must show the toast,
            // open its own settings page and close.
            using (var phone = new Phone(true, "permission CAMERA refused"))
            {
                Assert.Contains("toast: Please ALLOW REQUESTED PERMISSIONS to proceed!", phone.Screen);
                Assert.Contains("device: settings: package:VanLogik_POD.VanLogik_POD", phone.Screen);
                Assert.Contains("(the app is closed)", phone.Screen);
            }
        }
    }

    public class BackButtonTests
    {
        [Fact]
        public void BackDoesWhatTheScreensBackControlDoes()
        {
            using (var phone = new Phone())
            {
                // Opening the first drop starts a chain in which each back goes one screen up:
                // messages, drop details, order list, route list, main menu, sign-in.
                phone.TakeFirstRoute();
                phone.Do("item listview 0");
                Assert.Contains(": ord_dropdetails", phone.Do("tap activity_drpdetails_messages", "back"));
                Assert.Contains(": ord_orderlist", phone.Do("back"));
                Assert.Contains(": ord_routelist", phone.Do("back"));
                Assert.Contains(": main_menu", phone.Do("back"));
                Assert.Contains(": drv_login", phone.Do("back"));
            }
        }
    }

    /// <summary>A screen of the caller's own over the library's base activity.</summary>
    public class RecordingScreen : baseActivity
    {
        /// <summary>
        /// Static, so it is shared by every instance; the test clears it at the start of each loop
        /// round.
        /// </summary>
        public static readonly List<string> Steps = new List<string>();
        /// <summary>
        /// Holds BaseContext as it stands once the base AttachBaseContext has run, so the test can
        /// see whether the font wrapper was put around the context.
        /// </summary>
        public static Context Attached;

        /// <summary>
        /// Gives the screen the sign-in layout, so the layout's editText_DriverID exists for
        /// loadTextViews to look up.
        /// </summary>
        public RecordingScreen() { layoutID = VanLogik_POD.Resource.Layout.drv_login; }
        protected override void AttachBaseContext(Context newBase) { base.AttachBaseContext(newBase); Attached = BaseContext; }
        public override void SetContentView(int layoutResID) { Steps.Add("SetContentView"); base.SetContentView(layoutResID); }
        /// <summary>
        /// These overrides only record a step name and do not call the base versions, so the list
        /// shows the order in which the base activity calls them.
        /// </summary>
        public override void createAndLoadDirectories() => Steps.Add("createAndLoadDirectories");
        public override void getData() => Steps.Add("getData");
        public override void loadListings() => Steps.Add("loadListings");
        public override void loadImageViews() => Steps.Add("loadImageViews");
        /// <summary>
        /// Records whether editText_DriverID can be found, which shows the content view was already
        /// set when loadTextViews ran.
        /// </summary>
        public override void loadTextViews() => Steps.Add("loadTextViews " + (FindViewById(VanLogik_POD.Resource.Id.editText_DriverID) != null));
        public override void loadEditTexts() => Steps.Add("loadEditTexts");
        public override void loadButtons() => Steps.Add("loadButtons");
    }

    public class BaseActivityTests
    {
        [Fact]
        public void SetUpStepsRunInOrderAroundTheLayoutInsideTheFontWrapper()
        {
            // Runs once with the League font setting on and once with it off, starting the screen
            // fresh each time.
            foreach (bool league in new[] { true, false })
            {
                RecordingScreen.Steps.Clear();
                StaticVariables.UseLeagueFont = league;
                Android.Device.Start(typeof(VanLogik_POD.MainActivity).Assembly, typeof(RecordingScreen));
                // The two directory and data steps must come before SetContentView, and every
                // view-loading step after it, in this order.
                Assert.Equal(new[] { "createAndLoadDirectories", "getData", "SetContentView", "loadListings", "loadImageViews", "loadTextViews True", "loadEditTexts", "loadButtons" }, RecordingScreen.Steps);
                // The attached context must be the Calligraphy wrapper exactly when UseLeagueFont
                // is true.
                Assert.Equal(league, RecordingScreen.Attached is ChrisJenx.Calligraphy.CalligraphyContextWrapper);
            }
        }
    }
}
