/*
 * Runs the whole delivery app from one activity by swapping layouts with SetContentView. The
 * screens are sign-in, menu, date choice, route list, drop list, drop details, delivery, reject
 * goods, unable to deliver, driver notes and messages. Startup runs OnCreate and then LoadStage2,
 * which sets storage paths, loads cached drops and the logo, and shows sign-in; a successful
 * sign-in passes an app update check before the menu opens. Screens share the fields DropItems,
 * RouteItems, Focused, FocusedLine and photoName plus the static WeldaVo.StaticVariables, so each
 * screen reads the selection the previous one set. Drop changes are sent through
 * WeldaVo.DataAquisition and saved as one XML file per ORMN, which PopulateDropList merges with
 * fresh server data. Photos come from the camera app, and OnActivityResult files each into the
 * model by photoName and ActiveImageIndex.
 */
using System;
using System.Net;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Locations;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Java.Util;
using VanLogik_POD.Helpers;
using VanLogik_POD.Classes;
using Lanvelio = WeldaVo.Lanvelio;

namespace VanLogik_POD
{
    /// <summary>
    /// Rotation and screen-size changes are declared as handled here, so Android keeps this
    /// instance instead of recreating it. The layout set by the last SetContentView, and fields
    /// such as Focused, therefore survive turning the device. MainLauncher makes this the entry
    /// screen of the app.
    /// </summary>
    [Activity(Label = "VanLogik", MainLauncher = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, Theme = "@android:style/Theme.DeviceDefault.Light.NoActionBar")]
    public class MainActivity : Activity, ILocationListener
    {
        #region Variables
        // Screen Variable Store
        private Lanvelio.VanLogikDropItem[] DropItems = new Lanvelio.VanLogikDropItem[0];
        /// <summary>
        /// Routes for the chosen delivery date, filled by PopulateRouteList. Like DropItems above,
        /// it starts as an empty array, so adapters and loops work before any fetch has run.
        /// </summary>
        private Lanvelio.VanLogikRouteItem[] RouteItems = new Lanvelio.VanLogikRouteItem[0];
        /// <summary>
        /// Index of the selected row, taken from the list's item id. It is shared: the route list
        /// stores a RouteItems index here, then the drop list overwrites it with a DropItems index,
        /// and every drop screen afterwards reads DropItems[Focused].
        /// </summary>
        private long Focused;
        /// <summary>
        /// Index into DropItems[Focused].OrderLines of the line being rejected. The order details
        /// reject callback sets it before LoadRejectGoodsScreen, and OnActivityResult reads it when
        /// filing reject photos.
        /// </summary>
        private long FocusedLine;
        //GPS
        LocationManager loc;
        //Other
        private ProgressDialog progress;
        /// <summary>
        /// Latest GPS fix, written by OnLocationChanged; it stays null until the first fix arrives.
        /// </summary>
        private Location lastLocation = null;
        private PhotoTarget WhereToSave = PhotoTarget.Undefined;
        // Driver
        private Lanvelio.VanLogikDriverItem[] DriverItems = new Lanvelio.VanLogikDriverItem[0];
        // Preferences
        private WeldaVo.AppPreferences ap = new WeldaVo.AppPreferences(global::Android.App.Application.Context);
        string LoggedInInfoTemplate = "You are logged in as @Name (ID: @ID)";
        #endregion

        #region GeneralFunctions
        private enum PhotoTarget
        {
            Undefined,
            Reject,
            Signature,
            Entrance
        }

        /// <summary>
        /// Reads every cached drop file in the DropItems folder and appends each one to DropItems.
        /// The array is grown one slot ahead and trimmed at the end. With two files it goes 0→1,
        /// fills [0], 1→2, fills [1], 2→3, then shrinks back to 2; with no files it goes 0→1→0.
        /// There is no await, so the work runs synchronously and the returned task is already
        /// complete.
        /// </summary>
        private async Task<int> LoadDropsFromXML()
        {
            // EnumerateFiles throws if the folder is missing, so LoadStage2 creates the folder
            // before calling this. Any exception is stored in the task and rethrown at the Wait
            // there.
            string[] Files = System.IO.Directory.EnumerateFiles(WeldaVo.StaticVariables.cacheDirectory + "DropItems").ToArray();

            Array.Resize(ref DropItems, DropItems.Length + 1);

            foreach (string file in Files)
            {
                // Each file holds one drop serialised by ToXML under the name <ORMN>.xml.
                DropItems[DropItems.Length - 1] = (Lanvelio.VanLogikDropItem)WeldaVo.DataOps.FromXML(file, typeof(Lanvelio.VanLogikDropItem));
                Array.Resize(ref DropItems, DropItems.Length + 1);
            }

            // Drops the spare slot that was added ahead of a next file.
            Array.Resize(ref DropItems, DropItems.Length - 1);

            return 0;
        }

        /// <summary>
        /// Fetches the company logo from the server and caches it as logo.png under the root
        /// directory. If anything in that path throws, it falls back to the cached file, and
        /// failing that to the built-in VanLogikLogo2 drawable. The result goes into
        /// StaticVariables.logo, which LoadLogo shows on each screen. Like LoadDropsFromXML, it has
        /// no await and finishes before it returns.
        /// </summary>
        private async Task<int> LoadLogoData()
        {
            try
            {
                byte[] logoByteArray = WeldaVo.DataAquisition.CoreFunctions.GetCompanyLogo();
                WeldaVo.StaticVariables.logo = BitmapFactory.DecodeByteArray(logoByteArray, 0, logoByteArray.Length);

                if (File.Exists(WeldaVo.StaticVariables.rootDirectory + "logo.png"))
                {
                    File.Delete(WeldaVo.StaticVariables.rootDirectory + "logo.png");
                }

                FileStream fs = new FileStream(WeldaVo.StaticVariables.rootDirectory + "logo.png", FileMode.Create);
                // PNG is lossless and Bitmap.Compress ignores the quality value for it, so the
                // cached copy matches the decoded logo.
                WeldaVo.StaticVariables.logo.Compress(Bitmap.CompressFormat.Png, 100, fs);
                fs.Close();
            }
            catch (Exception)
            {
                // Offline path: reuse the copy cached by an earlier successful fetch.
                WeldaVo.StaticVariables.logo = WeldaVo.DataOps.LoadLocalImage(WeldaVo.StaticVariables.rootDirectory + "logo.png");
                if (WeldaVo.StaticVariables.logo == null)
                {
                    // Last resort when no cached logo could be loaded; the drawable is looked up
                    // by name at run time.
                    int resourceId = Resources.GetIdentifier("VanLogikLogo2", "drawable", PackageName);
                    WeldaVo.StaticVariables.logo = BitmapFactory.DecodeResource(Resources, resourceId);
                }
            }

            return 0;
        }

        /// <summary>
        /// Starts the app in two stages. When no host IP is stored yet, the IP dialog is shown and
        /// LoadStage2 runs from its completion callback; otherwise LoadStage2 runs at once. An
        /// exception here is shown in an alert instead of ending the activity.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            StrictMode.VmPolicy.Builder builder = new StrictMode.VmPolicy.Builder();

            StrictMode.SetVmPolicy(builder.Build());
            base.OnCreate(savedInstanceState);

            try
            {
                // Only the length of the stored host IP decides whether the IP must be asked for
                // before continuing.
                if (ap.getHostIP(null).Length == 0)
                {
                    Helpers.Common.CreateAndShowIPDialog(this, () =>
                    {
                        LoadStage2(savedInstanceState);
                    });
                }
                else
                {
                    LoadStage2(savedInstanceState);
                }
            }
            catch (Exception Ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage(Ex.Message);
                alert.SetPositiveButton("Ok", (senderAlert, args) =>
                {

                });
                RunOnUiThread(() => { alert.Show(); });
            }
        }

        /// <summary>
        /// Second startup stage. It sets the server address and storage paths in StaticVariables,
        /// creates the cache folders, loads cached drops and the logo, then shows the sign-in
        /// screen and starts GPS updates. The paths must be set before the two load tasks because
        /// both build file paths from them.
        /// </summary>
        public void LoadStage2(Bundle savedInstanceState)
        {
            try
            {
                // IP Address used: SHOULD ONLY BE SET BY OTHERS IN GENERAL FUNCTIONS, POD info.
                WeldaVo.StaticVariables.hostIP = ap.getHostIP(this);
                // The stored host IP is put into StaticVariables before anything below contacts
                // the server.
                base.OnCreate(savedInstanceState);
                WeldaVo.StaticVariables.UseLeagueFont = false;
                // Both paths end with a separator so callers can append folder and file names
                // directly, e.g. cacheDirectory + "DropItems".
                WeldaVo.StaticVariables.cacheDirectory = Android.OS.Environment.ExternalStorageDirectory + Java.IO.File.Separator + "Lanvelio/Vanlogik/CachedItems/";
                WeldaVo.StaticVariables.rootDirectory = Android.OS.Environment.ExternalStorageDirectory + Java.IO.File.Separator + "Lanvelio/Vanlogik/";
                // CreateDirectory does nothing when the folder already exists, so this runs on
                // every start. The folders hold drop XML, reject photos, proof photos, driver note
                // photos and downloaded updates.
                System.IO.Directory.CreateDirectory(WeldaVo.StaticVariables.cacheDirectory + "DropItems");
                System.IO.Directory.CreateDirectory(WeldaVo.StaticVariables.cacheDirectory + "RejectGoodsDir");
                System.IO.Directory.CreateDirectory(WeldaVo.StaticVariables.cacheDirectory + "UnableToDeliverDir");
                System.IO.Directory.CreateDirectory(WeldaVo.StaticVariables.cacheDirectory + "DriverNotesDir");
                System.IO.Directory.CreateDirectory(WeldaVo.StaticVariables.rootDirectory + "AutoUpdateDownload");

                // Both tasks are already complete when returned, because their methods contain no
                // await. Wait then only rethrows a stored exception, and the empty catches discard
                // it, so a missing cache or logo never blocks sign-in.
                Task<int> DropItemOpTask = LoadDropsFromXML();
                Task<int> LogoTask = LoadLogoData();

                try
                {
                    DropItemOpTask.Wait();
                }
                catch
                { }

                try
                {
                    LogoTask.Wait();
                }
                catch
                { }

                LoadUserSignInScreen();
                LoadLogo();

                // Setup GPS
                loc = GetSystemService(Context.LocationService) as LocationManager;
                // GPS fixes are requested at most every 5000 ms and only after at least 1 metre of
                // movement. This activity is the listener, so fixes arrive in OnLocationChanged
                // until the drive-orders button removes the registration.
                loc.RequestLocationUpdates(LocationManager.GpsProvider, 5000, 1, this);
                // initialLoad is static, so it outlives this activity instance. On the first pass
                // the sign-in screen stays up and the flag is set; a later pass within the same
                // process goes straight to the menu.
                if (WeldaVo.StaticVariables.initialLoad)
                {
                    LoadMenuScreen();
                }
                WeldaVo.StaticVariables.initialLoad = true;
            }
            catch (Exception Ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage(Ex.Message);
                alert.SetPositiveButton("Ok", (senderAlert, args) =>
                {

                });
                RunOnUiThread(() => { alert.Show(); });
            }
        }
        #endregion
        #region UserSignInFunctions 
        /// <summary>
        /// Downloads the full driver list and looks for an entry whose DriverMN equals the typed ID
        /// and whose Password equals the trimmed typed password. On a match it copies the driver's
        /// name, app version and update flag into StaticVariables and returns true; otherwise it
        /// returns false. Any exception, such as a network failure or a non-numeric ID, shows a
        /// connection alert and returns false, so the caller also shows its invalid-login dialog.
        /// </summary>
        private bool ValidateDriver()
        {
            bool Outcome = false;

            try
            {
                DriverItems = WeldaVo.DataAquisition.VanLogik.GetDrivers();
                if (DriverItems != null)
                {

                    EditText IDField = FindViewById<EditText>(Resource.Id.editText_DriverID);
                    // A blank ID leaves StaticVariables.UserID as it was, and the comparison below
                    // then uses that earlier value. A non-numeric ID makes Convert.ToInt32 throw
                    // into the catch.
                    if (IDField.Text.Trim() != String.Empty)
                    {
                        WeldaVo.StaticVariables.UserID = Convert.ToInt32(IDField.Text);
                    }

                    EditText PassField = FindViewById<EditText>(Resource.Id.editText_Password);
                    if (PassField.Text.Trim() != String.Empty)
                    {
                        // Linear scan; the first matching driver wins and the break ends the
                        // search.
                        for (int i = 0; i <= DriverItems.Length - 1; i++)
                        {
                            if (DriverItems[i].DriverMN == WeldaVo.StaticVariables.UserID && DriverItems[i].Password == PassField.Text.Trim())
                            {
                                WeldaVo.StaticVariables.User = DriverItems[i].FirstName + " " + DriverItems[i].SurName;
                                WeldaVo.StaticVariables.UserFirstName = DriverItems[i].FirstName;
                                // A blank version from the server becomes "1.0", so the decimal
                                // comparisons in CheckForUpdateAndDownloadNewVersion get a
                                // parseable value.
                                WeldaVo.StaticVariables.AppVersion = String.IsNullOrWhiteSpace(DriverItems[i].AppVersion) ? "1.0" : DriverItems[i].AppVersion;
                                WeldaVo.StaticVariables.IsAppUpdateAllowed = DriverItems[i].IsAppUpdateAllowed;
                                // The out-for-delivery setting is fetched in the background
                                // without waiting, so sign-in is not delayed. It can still be null
                                // when a delivery is committed, which is why that commit checks it
                                // for null. Failures are ignored and leave the previous value in
                                // place.
                                Task.Run(() =>
                                {
                                    try
                                    {
                                        WeldaVo.StaticVariables.OutForDeliverySetting = WeldaVo.DataAquisition.VanLogik.GetOutForDeliverySetting();
                                    }
                                    catch (Exception)
                                    {

                                    }
                                });
                                Outcome = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage("Unable to validate Driver, please check connection.  " + Ex.Message + " : " + Ex.Source);
                alert.SetPositiveButton("Ok", (senderAlert, args) =>
                {

                });
                RunOnUiThread(() => { alert.Show(); });
            }

            return Outcome;
        }

        /// <summary>
        /// Shows the sign-in layout and wires its two buttons. Sign in validates the driver and
        /// runs the update check, and it opens the menu only when that check reports no pending
        /// download. Configure asks for a code before opening the host IP dialog. Each call
        /// inflates fresh views, so handlers are never attached twice to the same button.
        /// </summary>
        private void LoadUserSignInScreen()
        {
            SetContentView(Resource.Layout.drv_login);
            LoadLogo();

            Button SignInButton = FindViewById<Button>(Resource.Id.button_driverlogin_signin);
            SignInButton.Click += (c, e) =>
            {
                if (!ValidateDriver())
                {
                    AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                    AlertDialog dialog = builder1.Create();
                    dialog.SetMessage("Invalid Driver Id Or Password.");
                    dialog.SetButton("OK", (sender, args) => { });
                    dialog.Show();
                }
                else
                {
                    // The tuple decides the next step. (false, true) means no update is needed, so
                    // the menu opens. (true, false) means the update dialog is showing, and the
                    // driver stays on this screen while it downloads or installs.
                    var (isNewAppAvailable, downloadCompleted) = CheckForUpdateAndDownloadNewVersion();
                    if (isNewAppAvailable && !downloadCompleted)
                    {
                        return;
                    }
                    //if the user signin is validated, the main menu will be shown
                    if (downloadCompleted)
                    {
                        LoadMenuScreen();
                    }
                }
            };

            Button ConfigureButton = FindViewById<Button>(Resource.Id.button_driverlogin_configure);
            ConfigureButton.Click += (c, e) =>
            {
                AlertDialog.Builder build = new AlertDialog.Builder(this);
                build.SetMessage("Change Host IP: Please enter password:");
                build.SetCancelable(false);
                EditText Passtext = new EditText(this);
                Passtext.TextSize = 30;
                Passtext.InputType = global::Android.Text.InputTypes.ClassText | global::Android.Text.InputTypes.TextVariationPassword;
                LinearLayout ll = new LinearLayout(this);
                ll.AddView(Passtext);
                ll.Orientation = Orientation.Vertical;
                ll.SetGravity(GravityFlags.Center);
                build.SetView(ll);
                build.SetNegativeButton("Cancel", (senderAlert, args) =>
                {

                });
                build.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    // The typed code is compared after trimming. On a match the IP dialog opens
                    // with no completion callback, so the current screen stays as it is.
                    if (Passtext.Text.Trim() == "9999")
                    {
                        Helpers.Common.CreateAndShowIPDialog(this, null);
                    }
                    else
                    {
                        AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                        AlertDialog dialog = builder1.Create();
                        dialog.SetMessage("Please  enter valid password.");
                        dialog.SetButton("OK", (x, ev) => { });
                        dialog.Show();
                    }
                });
                build.Show();
            };
        }
        #endregion
        #region MenuFunctions

        /// <summary>
        /// Folder for downloaded update packages, created in LoadStage2.
        /// </summary>
        private string GetDownloadPath()
        {
            return System.IO.Path.Combine(WeldaVo.StaticVariables.rootDirectory, "AutoUpdateDownload");
        }
        /// <summary>
        /// Launches the system installer for &lt;version&gt;.apk in the download folder. A file
        /// that is not a package for this app is deleted and nothing is installed. The install
        /// intent is started only when both external-storage permissions are granted; otherwise the
        /// method does nothing more.
        /// </summary>
        private void AskToInstall(string Newversion)
        {
            var filename = System.IO.Path.Combine(GetDownloadPath(), Newversion + ".apk");
            // This also covers a missing or unreadable file, because IsUpdateForThisApp returns
            // false when no archive info can be read. File.Exists guards the delete in that case.
            if (!IsUpdateForThisApp(filename))
            {
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                return;
            }
            var install = new Android.Content.Intent(Intent.ActionView);
            Java.IO.File file = new Java.IO.File(filename);
            var uri = FileProvider.GetUriForFile(this, "VanLogik_POD.VanLogik_POD", file);
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) == Permission.Granted && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) == Permission.Granted)
            {

                install.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                install.AddFlags(Android.Content.ActivityFlags.NewTask);
                install.SetDataAndType(uri, "application/vnd.android.package-archive");
                // From Android 8 (API 26), installing needs the per-app "install unknown apps"
                // grant. When it is missing, the request is made with code 101, and
                // OnRequestPermissionsResult closes this activity and opens settings if it is
                // refused. The install intent is started either way.
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    var allowed = PackageManager.CanRequestPackageInstalls();
                    if (allowed)
                    {
                    }
                    else
                    {
                        ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.RequestInstallPackages }, 101);
                    }
                }
                else
                {
                    // Before API 26, both install permissions are requested only when neither one
                    // is granted.
                    if (PackageManager.CheckPermission(Android.Manifest.Permission.InstallPackages, PackageName) != Permission.Granted && PackageManager.CheckPermission(Android.Manifest.Permission.RequestInstallPackages, PackageName) != Permission.Granted)
                    {
                        RequestPermissions(new string[] { Android.Manifest.Permission.InstallPackages, Android.Manifest.Permission.RequestInstallPackages }, 101);
                    }
                }
                StartActivity(install);
            }

        }
        /// <summary>
        /// Reads the package name stored in the archive and compares it with this app's name
        /// ordinally, so letter case matters. GetPackageArchiveInfo gives null for a file that is
        /// not a readable package, which makes the result false.
        /// </summary>
        private bool IsUpdateForThisApp(string filename)
        {
            // The installer only replaces this package when the archive carries the same signing key
            var archiveInfo = PackageManager.GetPackageArchiveInfo(filename, 0);
            return archiveInfo != null && String.Equals(archiveInfo.PackageName, PackageName, StringComparison.Ordinal);
        }
        private bool CheckStoragePermission()
        {
            if (
                (PackageManager.CheckPermission(Android.Manifest.Permission.ReadExternalStorage, PackageName) !=
               Permission.Granted) &&
               (PackageManager.CheckPermission(Android.Manifest.Permission.WriteExternalStorage,
                PackageName) != Permission.Granted)
               )
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns (isNewAppAvailable, downloadCompleted). Nothing to do gives (false, true):
        /// updates not allowed, no server version, or a server version no newer than the installed
        /// one. A newer server version shows a non-cancellable dialog that installs an already
        /// downloaded package or starts a download, and gives (true, false). An exception before
        /// the flag is set gives (false, true); after it, (true, false).
        /// </summary>
        private (bool isNewAppAvailable, bool downloadCompleted) CheckForUpdateAndDownloadNewVersion()
        {
            bool IsNewAppAvailable = false;

            try
            {
                if (String.IsNullOrWhiteSpace(WeldaVo.StaticVariables.AppVersion) || !WeldaVo.StaticVariables.IsAppUpdateAllowed)
                {
                    return (IsNewAppAvailable, true);
                }
                var newVersion = WeldaVo.DataAquisition.VanLogik.GetNewVersion();
                if (String.IsNullOrWhiteSpace(newVersion))
                {
                    return (IsNewAppAvailable, true);
                }
                var VersionName = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
                // Versions are compared as decimals. Server "1.5" against installed "1.4" leads to
                // the update dialog, while "1.4" against "1.4" stays in this branch. A string that
                // is not a decimal, such as "1.4.2", throws and ends in the catch.
                if (Convert.ToDecimal(newVersion) <= Convert.ToDecimal(VersionName))
                {
                    // The installed app is current but the driver record holds an older version,
                    // e.g. server 1.5, installed 1.5, record 1.4. The record is set to the
                    // installed version and the downloaded packages are deleted, since none is
                    // needed any more.
                    if (Convert.ToDecimal(newVersion) > Convert.ToDecimal(WeldaVo.StaticVariables.AppVersion))
                    {
                        WeldaVo.DataAquisition.VanLogik.UpdateDriverAppversion(WeldaVo.StaticVariables.UserID, VersionName);
                        new DirectoryInfo(GetDownloadPath()).GetFiles().ToList().ForEach(f => f.Delete());
                    }
                    return (IsNewAppAvailable, true);
                }

                IsNewAppAvailable = true;
                AlertDialog.Builder AlUpdate = new AlertDialog.Builder(this);
                AlUpdate.SetTitle("App Update");
                AlUpdate.SetCancelable(false);

                // Checked before the dialog is built so that its message and the OK action agree.
                bool isAlreadyDownloaded = CheckIfAlreadyDownloaded(newVersion);
                var message = isAlreadyDownloaded ? "A new version is available and already downloaded, app will install the latest version." : "A new version is available, app will download the latest version and install.";
                AlUpdate.SetMessage(message);
                var dialog = AlUpdate.Create();
                // OK is the only button and the dialog cannot be cancelled, so the driver must go
                // on to install or download.
                dialog.SetButton("OK", (sender, args) =>
                {
                    dialog.Dismiss();
                    if (isAlreadyDownloaded)
                    {
                        AskToInstall(newVersion);
                    }
                    else
                    {
                        StartDownload(newVersion);
                    }
                });
                dialog.Show();
            }
            catch (Exception)
            {
            }
            // Same as (IsNewAppAvailable, !IsNewAppAvailable).
            return (IsNewAppAvailable, (IsNewAppAvailable) ? false : true);
        }

        /// <summary>
        /// Case-insensitive name match, so "1.5.APK" also counts for version "1.5".
        /// </summary>
        private bool CheckIfAlreadyDownloaded(string pNewVersion) => new DirectoryInfo(GetDownloadPath()).GetFiles().ToList().Any(f => f.Name.Equals(pNewVersion + ".apk", StringComparison.InvariantCultureIgnoreCase));

        /// <summary>
        /// Requests &lt;published path&gt;&lt;version&gt;.zip, writes the received bytes unchanged
        /// as &lt;version&gt;.apk in the download folder, then hands the file to AskToInstall. A
        /// spinner dialog stays up until the completion handler runs.
        /// </summary>
        private void StartDownload(string pNewVersion)
        {
            WebClient webClient = new WebClient();
            CheckStoragePermission();
            string publishedZIPPath = WeldaVo.DataAquisition.baseDataAquisition.GetPublishedAPKDownloadPath();
            // publishedZIPPath is used as a prefix, so for version 1.5 the request ends in
            // "1.5.zip".
            Uri uri = new Uri(publishedZIPPath + pNewVersion + ".zip");
            webClient.DownloadDataAsync(uri);
            progress = new ProgressDialog(this);
            progress.SetProgressStyle(ProgressDialogStyle.Spinner);
            progress.SetMessage("Downloading latest version");
            progress.SetCancelable(false);
            progress.Show();
            webClient.DownloadDataCompleted += (sender, e) =>
            {
                try
                {
                    progress.Dismiss();
                    // e.Result throws when the download failed or was cancelled. The catch then
                    // ends the flow silently with the spinner already gone, and the driver remains
                    // on the sign-in screen.
                    byte[] data = e.Result;
                    var filename = System.IO.Path.Combine(GetDownloadPath(), pNewVersion + ".apk");
                    // The saved name matches what CheckIfAlreadyDownloaded and AskToInstall look
                    // for, so a later sign-in reuses this file instead of downloading it again.
                    File.WriteAllBytes(filename, data);

                    AskToInstall(pNewVersion);
                }
                catch (Exception)
                {

                }
            };
            webClient.DownloadProgressChanged += (sender, e) =>
            {
                try
                {
                    // ProgressPercentage runs from 0 to 100; at 40 the message reads "40/100
                    // Download Complete".
                    progress.SetMessage(string.Format("{0}/100 Download Complete", e.ProgressPercentage));
                }
                catch (Exception)
                {
                }
            };
        }

        /// <summary>
        /// Shows the main menu. The drive-orders button leaves for the vehicle check activity, and
        /// the date button opens the date picker. With ShowAllRoutes set, two disabled checkboxes
        /// mirror server state for the chosen date, or today: routes committed for this driver, and
        /// all orders marked for delivery. The date button is highlighted only when both hold.
        /// </summary>
        private void LoadMenuScreen()
        {
            SetContentView(Resource.Layout.main_menu);
            LoadLogo();

            UpdateDateDisplay();

            // Action bar button event handlers
            ImageButton DriveOrders = FindViewById<ImageButton>(Resource.Id.button_mainmenu_driveorders);
            DriveOrders.Click += (c, e) =>
            {
                try
                {
                    StartActivity(typeof(VehicleCheckSelectRegActivity));
                    // GPS updates are removed before Finish, so the location manager stops calling
                    // this activity once it is gone.
                    loc.RemoveUpdates(this);
                    this.Finish();
                }
                catch (Exception)
                {

                }
            };


            ImageButton SelectDeliveryDay = FindViewById<ImageButton>(Resource.Id.button_mainmenu_selectdate);
            if (WeldaVo.StaticVariables.ShowAllRoutes)
            {
                CheckBox cb1 = FindViewById<CheckBox>(Resource.Id.cb1);
                CheckBox cb2 = FindViewById<CheckBox>(Resource.Id.cb2);
                cb1.Enabled = false;
                cb2.Enabled = false;
                bool routesCommitStatus = false;
                bool IsAllordersMarkedForDelivery = false;
                // A default DateTime means no date has been picked yet, so today is queried
                // instead.
                if (WeldaVo.StaticVariables.DeliveryDate != new DateTime())
                {
                    routesCommitStatus = WeldaVo.DataAquisition.VanLogik.GetDriverToRouteAssignedStatus(WeldaVo.StaticVariables.UserID, WeldaVo.StaticVariables.DeliveryDate);
                    IsAllordersMarkedForDelivery = WeldaVo.DataAquisition.VanLogik.IsAllordersMarkedForDelivery(WeldaVo.StaticVariables.UserID, WeldaVo.StaticVariables.DeliveryDate);

                }
                else
                {
                    routesCommitStatus = WeldaVo.DataAquisition.VanLogik.GetDriverToRouteAssignedStatus(WeldaVo.StaticVariables.UserID, DateTime.Now);
                    IsAllordersMarkedForDelivery = WeldaVo.DataAquisition.VanLogik.IsAllordersMarkedForDelivery(WeldaVo.StaticVariables.UserID, DateTime.Now);
                }
                if (routesCommitStatus)
                {
                    cb1.Checked = true;
                }
                else
                {
                    cb1.Checked = false;
                }

                if (IsAllordersMarkedForDelivery)
                {
                    cb2.Checked = true;
                }
                else
                {
                    cb2.Checked = false;
                }
                // The highlight shows that both server flags are set for the day; otherwise the
                // button is set back to white.
                if (cb1.Checked && cb2.Checked)
                {
                    SelectDeliveryDay.SetBackgroundColor(Color.ParseColor("#96ffb7"));
                }
                else
                {
                    SelectDeliveryDay.SetBackgroundColor(Color.ParseColor("#ffffff"));
                }
            }
            SelectDeliveryDay.Click += (c, e) =>
            {
                SelectDeliveryDate();
            };

            // Action bar button event handlers
            TextView SignOut = FindViewById<TextView>(Resource.Id.textView_header_back);
            // Back on the menu returns to sign-in. StaticVariables keeps the user fields until a
            // later successful sign-in overwrites them.
            SignOut.Click += (c, e) =>
            {
                LoadUserSignInScreen();
            };
        }
        #endregion
        #region SelectDeliveryDateFunctions
        /// <summary>
        /// Shows a date picker set to the stored delivery date, or to today when none is stored.
        /// Continue stores the picked date in StaticVariables.DeliveryDate, fetches the routes for
        /// it and opens the route list. The fetch must come first because LoadRouteListScreen
        /// builds its adapter from RouteItems.
        /// </summary>
        private void SelectDeliveryDate()
        {
            SetContentView(Resource.Layout.drv_selectdaytodeliver);

            //Actionbar button event handlers
            TextView BackToMenu = FindViewById<TextView>(Resource.Id.textView_header_back);
            BackToMenu.Click += (c, e) =>
            {
                LoadMenuScreen();
            };

            DatePicker dtpicker = (DatePicker)FindViewById(Resource.Id.datePicker1);

            // Here by defaut our DatePicker will show the current date //set date from environment not from server
            if (WeldaVo.StaticVariables.DeliveryDate == new DateTime())
            {
                // DatePicker months count from 0, so March (3) is passed as 2.
                dtpicker.UpdateDate(DateTime.Now.Year, DateTime.Now.Month - 1, DateTime.Now.Day);
            }
            else
            {
                dtpicker.UpdateDate(WeldaVo.StaticVariables.DeliveryDate.Year, WeldaVo.StaticVariables.DeliveryDate.Month - 1, WeldaVo.StaticVariables.DeliveryDate.Day);
            }


            Button SelectDate = FindViewById<Button>(Resource.Id.button_selectmachine_continue);
            SelectDate.Click += (c, e) =>
            {
                WeldaVo.StaticVariables.DeliveryDate = dtpicker.DateTime;
                PopulateRouteList(WeldaVo.StaticVariables.DeliveryDate);
                LoadRouteListScreen(WeldaVo.StaticVariables.DeliveryDate);
            };
        }
        #endregion
        #region RouteListScreenFunctions
        /// <summary>
        /// Lists DropItems for one route. A tap opens the drop's details. A long-press on a
        /// delivered or failed drop offers to make it available again. Sync reloads the route's
        /// drops from the server and rebuilds the adapter; RouteID and deliveryDate are only used
        /// by Sync.
        /// </summary>
        private void LoadDropListScreen(int RouteID, DateTime deliveryDate)
        {
            SetContentView(Resource.Layout.ord_orderlist);
            LoadLogo();

            UpdateDateDisplay();

            // Setup list here
            ListView lv = FindViewById<ListView>(Resource.Id.listview);
            lv.Adapter = new DropOrderListAdapter(this, DropItems);
            lv.ItemClick += (sender, e) =>
            {
                // The list item id is used directly as an index into DropItems.
                Focused = e.Id;
                LoadDropDetails();
            };

            lv.ItemLongClick += (object sender, AdapterView.ItemLongClickEventArgs e) =>
            {
                Focused = e.Id;

                // Check if the delivery status is failed or delivered, ask before making it available.
                if (DropItems[Focused].DeliveryStatus == (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Failed || DropItems[Focused].DeliveryStatus == (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Delivered)
                {
                    AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                    AlertDialog dialog = builder1.Create();
                    dialog.SetMessage("Are you sure you wish to make this order available again?");
                    dialog.SetButton("Yes", (c, ev) =>
                   {
                       // Resetting clears the delivery evidence, marks the drop as not in sync and
                       // sends the status to the server. The drop's cached XML is then rewritten,
                       // so a restart loads the reset state.
                       DropItems[Focused].DeliveryStatus = (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available;
                       DropItems[Focused].InSync = false;
                       DropItems[Focused].FailedReason = "";
                       DropItems[Focused].FailedNotes = "";
                       DropItems[Focused].ProofImage = new byte[0];
                       DropItems[Focused].DeliveryAcceptedBy = "";
                       WeldaVo.DataAquisition.VanLogik.UpdateDeliveryStatusOnly(DropItems[Focused]);
                       // Cache files are named <ORMN>.xml, e.g. DropItems/1234.xml, one per drop;
                       // every screen that saves a drop uses this same name.
                       WeldaVo.DataOps.ToXML(DropItems[Focused], WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                       // A new adapter is assigned instead of notifying the old one, so the list
                       // shows the changed status.
                       lv.Adapter = new DropOrderListAdapter(this, DropItems);

                   });
                    dialog.SetButton2("No", (c, ev) =>
                    {

                    });
                    dialog.Show();
                }
            };

            //Actionbar button event handlers
            Button Sync = FindViewById<Button>(Resource.Id.button_ordlist_sync);
            Sync.Click += (c, e) =>
            {
                // PopulateDropList shows its own alert on a network error and then keeps the
                // current DropItems.
                PopulateDropList(RouteID, deliveryDate);
                lv.Adapter = new DropOrderListAdapter(this, DropItems);
            };

            //Actionbar button event handlers
            TextView BackToMenu = FindViewById<TextView>(Resource.Id.textView_header_back);
            BackToMenu.Click += (c, e) =>
            {
                LoadRouteListScreen(WeldaVo.StaticVariables.DeliveryDate);
            };
        }

        /// <summary>
        /// Lists RouteItems for the date. In normal mode a tap opens the route's drops, and Sync
        /// refetches the routes. With ShowAllRoutes the screen becomes an assignment board: a tap
        /// opens only routes assigned to this driver, a long-press assigns or takes over a route,
        /// and the sync button is relabelled Commit. A Continue button appears only when the server
        /// reports all orders marked for delivery.
        /// </summary>
        private void LoadRouteListScreen(DateTime deliveryDate)
        {
            SetContentView(Resource.Layout.ord_routelist);
            LoadLogo();

            UpdateDateDisplay();

            // Setup list here
            ListView lv = FindViewById<ListView>(Resource.Id.activity_ordroutelist_listview);
            lv.Adapter = new RouteListAdapter(this, RouteItems);
            lv.ItemClick += (sender, e) =>
            {
                if (WeldaVo.StaticVariables.ShowAllRoutes)
                {
                    Focused = e.Id;
                    bool driverAllowed = false;
                    // An explicit AssignedDriverID takes precedence; otherwise the route's own
                    // DriverID decides. AssignedDriverID 0, DriverID 12 and signed-in user 12
                    // gives access, while AssignedDriverID 7 blocks user 12 even when DriverID is
                    // 12.
                    if (RouteItems[Focused].AssignedDriverID > 0)
                    {
                        if (RouteItems[Focused].AssignedDriverID == WeldaVo.StaticVariables.UserID)
                        {
                            driverAllowed = true;
                        }
                    }
                    else
                    {
                        if (RouteItems[Focused].DriverID == WeldaVo.StaticVariables.UserID)
                        {
                            driverAllowed = true;
                        }
                    }
                    if (driverAllowed)
                    {
                        // Drops are fetched before the screen is built because LoadDropListScreen
                        // binds its adapter to DropItems at once.
                        PopulateDropList(RouteItems[Focused].DAMN, deliveryDate);
                        LoadDropListScreen(RouteItems[Focused].DAMN, deliveryDate);
                    }
                    else
                    {
                        AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                        AlertDialog dialog = builder1.Create();
                        dialog.SetMessage("Please assign this route to the user " + WeldaVo.StaticVariables.User + " first and then try again.");
                        dialog.SetButton("OK", (c, ev) => { });
                        dialog.Show();
                    }
                }
                else
                {
                    Focused = e.Id;
                    PopulateDropList(RouteItems[Focused].DAMN, deliveryDate);
                    LoadDropListScreen(RouteItems[Focused].DAMN, deliveryDate);
                }

            };

            if (WeldaVo.StaticVariables.ShowAllRoutes)
            {
                lv.ItemLongClick += (object sender, AdapterView.ItemLongClickEventArgs e) =>
                {
                    Focused = e.Id;
                    // An unassigned route is checked with the server first, since another driver
                    // may have claimed it after the list was loaded.
                    if (!RouteItems[Focused].IsAssigned)
                    {
                        Lanvelio.VanLogikDriverItem[] drivers = WeldaVo.DataAquisition.VanLogik.GetAssignedDriverToRoute(RouteItems[Focused].DAMN, deliveryDate);
                        if (drivers == null || drivers.Length == 0)
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            AlertDialog dialog = builder.Create();
                            dialog.SetMessage("Are you sure you want to assign this route ?");
                            dialog.SetButton("OK", (c, ev) =>
                            {
                                // Claiming sets the route's driver to the signed-in user and marks
                                // the row not in sync. The list is redrawn before
                                // UpdateRouteDetails sends the row.
                                RouteItems[Focused].DriverID = WeldaVo.StaticVariables.UserID;
                                RouteItems[Focused].IsAssigned = true;
                                RouteItems[Focused].InSync = false;
                                lv.Adapter = new RouteListAdapter(this, RouteItems);
                                WeldaVo.DataAquisition.VanLogik.UpdateRouteDetails(RouteItems[Focused], deliveryDate);
                            });
                            dialog.SetButton2("CANCEL", (c, ev) =>
                            {

                            });
                            dialog.Show();
                        }
                        else
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            AlertDialog dialog = builder.Create();
                            dialog.SetMessage("This route is already assigned to the user " + drivers[0].FirstName + " " + drivers[0].SurName);
                            dialog.SetButton("OK", (c, ev) =>
                            {

                            });
                            dialog.Show();
                            // The server already has an owner, so the local row copies that
                            // owner's DriverMN and is marked in sync without a server update. A
                            // tap now refuses this route for every other user.
                            RouteItems[Focused].IsAssigned = true;
                            RouteItems[Focused].AssignedDriverID = drivers[0].DriverMN;
                            RouteItems[Focused].InSync = true;
                            lv.Adapter = new RouteListAdapter(this, RouteItems);
                        }
                    }
                    else
                    {
                        // Taking over another driver's route needs a code. A route already held by
                        // this user, or one with no AssignedDriverID, does nothing on long-press.
                        if (RouteItems[Focused].AssignedDriverID != WeldaVo.StaticVariables.UserID && RouteItems[Focused].AssignedDriverID > 0)
                        {
                            AlertDialog.Builder build = new AlertDialog.Builder(this);
                            build.SetMessage("This route is already assigned to " + RouteItems[Focused].AssignedDriverName + ". If you want to  reassign this route, please enter password.");
                            build.SetCancelable(false);
                            EditText Passtext = new EditText(this);
                            Passtext.TextSize = 40;
                            Passtext.InputType = global::Android.Text.InputTypes.ClassText | global::Android.Text.InputTypes.TextVariationPassword;
                            LinearLayout ll = new LinearLayout(this);
                            ll.AddView(Passtext);
                            ll.Orientation = Orientation.Vertical;
                            ll.SetGravity(GravityFlags.Center);
                            build.SetView(ll);
                            build.SetNegativeButton("Cancel", (senderAlert, args) =>
                            {

                            });
                            build.SetPositiveButton("OK", (senderAlert, args) =>
                            {
                                if (Passtext.Text.Trim() == "9999")
                                {
                                    RouteItems[Focused].IsAssigned = true;
                                    RouteItems[Focused].InSync = false;
                                    // The takeover keeps the previous holder in DriverID and makes
                                    // the signed-in user the AssignedDriverID, which the tap check
                                    // reads first. The route is then sent to the server.
                                    RouteItems[Focused].DriverID = RouteItems[Focused].AssignedDriverID;
                                    RouteItems[Focused].AssignedDriverID = WeldaVo.StaticVariables.UserID;
                                    lv.Adapter = new RouteListAdapter(this, RouteItems);
                                    WeldaVo.DataAquisition.VanLogik.UpdateRouteDetails(RouteItems[Focused], deliveryDate);
                                }
                                else
                                {
                                    AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                                    AlertDialog dialog = builder1.Create();
                                    dialog.SetMessage("Please  enter valid password.");
                                    dialog.SetButton("OK", (c, ev) => { });
                                    dialog.Show();
                                }
                            });
                            build.Show();
                        }
                    }
                };
            }
            //Actionbar button event handlers
            Button Sync = FindViewById<Button>(Resource.Id.button_ordlist_sync);
            if (WeldaVo.StaticVariables.ShowAllRoutes)
            {
                Sync.Text = "Commit";
            }
            // In ShowAllRoutes mode this commits the driver's route choices for the date and
            // returns to the menu, where the commit checkbox shows the result. Otherwise it
            // refetches and redraws the list.
            Sync.Click += (c, e) =>
            {
                if (WeldaVo.StaticVariables.ShowAllRoutes)
                {
                    UpdateRouteCommitStatus(deliveryDate);
                    LoadMenuScreen();
                }
                else
                {
                    PopulateRouteList(deliveryDate);
                    lv.Adapter = new RouteListAdapter(this, RouteItems);
                }
            };

            //Actionbar button event handlers
            TextView BackToMenu = FindViewById<TextView>(Resource.Id.textView_header_back);
            BackToMenu.Click += (c, e) =>
            {
                LoadMenuScreen();
            };
            // This reads the stored delivery date; each caller passes that same value as
            // deliveryDate. ViewStates.Invisible keeps the button's space in the layout.
            var isAllOrdersMarkedForDelivery = WeldaVo.DataAquisition.VanLogik.IsAllordersMarkedForDelivery(WeldaVo.StaticVariables.UserID, WeldaVo.StaticVariables.DeliveryDate);
            Button continueButton = FindViewById<Button>(Resource.Id.btn_continue);
            if (isAllOrdersMarkedForDelivery)
            {
                continueButton.Visibility = ViewStates.Visible;
            }
            else
            {
                continueButton.Visibility = ViewStates.Invisible;
            }
            continueButton.Click += (sender, args) =>
            {
                LoadMenuScreen();
            };
        }

        #endregion
        #region MessageListScreen
        /// <summary>
        /// Shows the message thread for the focused drop after merging in new messages from the
        /// server. Sending is offered only while the drop is Available. Otherwise the input and
        /// send button are hidden, so delivered or failed drops show a read-only thread.
        /// </summary>
        private void LoadMessageListScreen()
        {
            // First pull any new messages
            DropItems[Focused].Messages = WeldaVo.DataAquisition.VanLogik.GetNewMessages(DropItems[Focused].Messages, DropItems[Focused].ORMN);

            SetContentView(Resource.Layout.ord_messagelist);
            LoadLogo();

            UpdateDateDisplay();

            // Setup list here
            ListView lv = FindViewById<ListView>(Resource.Id.activity_ordmsglist_listview);
            // The adapter receives the signed-in user's display name together with the messages.
            lv.Adapter = new MessageListAdapter(this, DropItems[Focused].Messages) { User = WeldaVo.StaticVariables.User };

            // Setup add message here
            EditText Messageinput = FindViewById<EditText>(Resource.Id.activity_ordmsglist_messageinput);
            if (DropItems[Focused].DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available) { Messageinput.Visibility = ViewStates.Invisible; }


            // Setup Send Message button handler here
            Button SendMessage = FindViewById<Button>(Resource.Id.activity_ordmsglist_sendmessage);
            if (DropItems[Focused].DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available) { SendMessage.Visibility = ViewStates.Invisible; }
            SendMessage.Click += (c, e) =>
            {
                // A message carries the drop's ORMN, the signed-in user's name and a UTC
                // timestamp.
                Lanvelio.VanLogikMessageItem Item = new Lanvelio.VanLogikMessageItem();
                Item.OMMessage = FindViewById<EditText>(Resource.Id.activity_ordmsglist_messageinput).Text;
                Item.OMORMN = DropItems[Focused].ORMN;
                Item.OMMessageBy = WeldaVo.StaticVariables.User;
                Item.OMMessageTime = DateTime.Now.ToUniversalTime();

                // Send message to VL remote (messages stored bi-directionally)
                if (WeldaVo.DataAquisition.VanLogik.SendMessage(Item))
                {

                    // Pull all new messages
                    DropItems[Focused].Messages = WeldaVo.DataAquisition.VanLogik.GetNewMessages(DropItems[Focused].Messages, DropItems[Focused].ORMN);

                    // After a successful send, the list is rebuilt from the refreshed messages and
                    // scrolled to the newest one. If SendMessage returns false, nothing changes
                    // and the typed text is kept.
                    lv.Adapter = new MessageListAdapter(this, DropItems[Focused].Messages) { User = WeldaVo.StaticVariables.User };
                    lv.SetSelection(DropItems[Focused].Messages.Length - 1);

                    // Clear the message box
                    FindViewById<EditText>(Resource.Id.activity_ordmsglist_messageinput).Text = "";
                }
            };


            //Actionbar button event handlers
            TextView BackToDropList = FindViewById<TextView>(Resource.Id.textView_header_back);
            BackToDropList.Click += (c, e) =>
            {
                LoadDropDetails();
            };
        }
        #endregion

        /// <summary>
        /// Fills the drop details screen from DropItems[Focused] and wires its actions: dial, map,
        /// delivery notes, order memo, deliver, messages, unable to deliver and driver notes. Dial,
        /// map, deliver and unable-to-deliver are disabled or hidden unless the drop is still
        /// Available, so a finished drop cannot be delivered twice. Messages and driver notes stay
        /// reachable.
        /// </summary>
        public void LoadDropDetails()
        {
            SetContentView(Resource.Layout.ord_dropdetails);
            LoadLogo();

            UpdateDateDisplay();

            //Actionbar button event handlers
            TextView BackToDropList = FindViewById<TextView>(Resource.Id.textView_header_back);
            BackToDropList.Click += (c, e) =>
            {
                // Back returns to the drop list of this drop's route (ORDAMN) for the stored
                // delivery date.
                LoadDropListScreen(DropItems[Focused].ORDAMN, WeldaVo.StaticVariables.DeliveryDate);
            };

            // Populate drop details
            string Invnumber = string.Empty;
            string Ordnumber = string.Empty;
            string fromTime = string.Empty;
            string toTime = string.Empty;
            // Invoice and order numbers may be null; they fall back to empty strings so the text
            // below still builds.
            if (DropItems[Focused].STInvoiceNum != null)
            {
                Invnumber = DropItems[Focused].STInvoiceNum.ToString();
            }
            if (DropItems[Focused].ORReference != null)
            {
                Ordnumber = DropItems[Focused].ORReference.ToString();
            }

            // "hh:mm tt" is 12-hour time with an AM/PM marker, so 14:05 becomes "02:05 PM" in an
            // English culture.
            fromTime = DropItems[Focused].SLDeliveryTime.ToString("hh:mm tt");

            toTime = DropItems[Focused].SLDeliveryTimeTo.ToString("hh:mm tt");
            TextView details = FindViewById<TextView>(Resource.Id.activity_drpdetails_dropdetails);
            details.Text = DropItems[Focused].SLDescription;


            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_details);
            details.Text = "Drop: " + Convert.ToString(DropItems[Focused].ORDropNumber);

            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_address);
            details.Text = "Address: \r\n" + DropItems[Focused].SLDeliveryAddress;

            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_orderdetails);
            details.Text = "Invoice Number: \r\n" + Invnumber + "\r\n\r\nOrderNumber: \r\n" + Ordnumber;

            details = FindViewById<TextView>(Resource.Id.fbn_tap2call);
            // A disabled TextView does not fire Click, so the handler below only runs for
            // Available drops.
            if (DropItems[Focused].DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available) { details.Enabled = false; }
            details.Click += (c, e) =>
            {
                global::Android.Net.Uri number = global::Android.Net.Uri.Parse("tel:" + DropItems[Focused].SLDeliveryTelephone);
                Intent intent1 = new Intent(Intent.ActionDial, number);
                this.StartActivity(intent1);
            };

            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_deliverywindow);
            details.Text = "Delivery Window: \r\n" + fromTime + "\r\n" + toTime;

            details = FindViewById<TextView>(Resource.Id.fbn_tap2map);
            if (DropItems[Focused].DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available) { details.Enabled = false; }
            details.Click += (c, e) =>
            {
                // The address goes into a geo: query with spaces turned into '+', e.g. "1 High St"
                // becomes "geo:0,0?q=1+High+St", which map apps treat as a search.
                global::Android.Net.Uri gmmIntentUri = global::Android.Net.Uri.Parse("geo:0,0?q=" + DropItems[Focused].SLDeliveryAddress.ToString().Replace(" ", "+"));
                Intent mapIntent = new Intent(Intent.ActionView, gmmIntentUri);
                this.StartActivity(mapIntent);
            };

            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_delnotes);
            details.Click += (c, e) =>
            {
                // The dialog shows the invoice note as stored and is created and shown on the UI
                // thread.
                AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                builder1.SetMessage(DropItems[Focused].SLInvoiceNote);
                builder1.SetPositiveButton("Ok", (senderAlert, args) =>
                {

                });
                RunOnUiThread(() =>
                {
                    AlertDialog dialog = builder1.Create();
                    dialog.Show();
                });
            };

            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_ordnotes);
            details.Click += (c, e) =>
            {
                AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                builder1.SetMessage(DropItems[Focused].ORInvMemo);
                builder1.SetPositiveButton("Ok", (senderAlert, args) =>
                {

                });
                RunOnUiThread(() =>
                {
                    AlertDialog dialog = builder1.Create();
                    dialog.Show();
                });
            };

            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_deliver);
            if (DropItems[Focused].DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available) { details.Visibility = ViewStates.Invisible; }
            details.Click += (c, e) =>
            {
                LoadOrderDetailsScreen();
            };

            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_messages);
            details.Click += (c, e) =>
            {
                LoadMessageListScreen();
            };

            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_undeliverable);
            if (DropItems[Focused].DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available) { details.Visibility = ViewStates.Invisible; }
            details.Click += (c, e) =>
            {
                LoadUnableToDeliverScreen();
            };
            details = FindViewById<TextView>(Resource.Id.activity_drpdetails_driveNotesbtn);
            details.Click += (c, e) =>
            {
                LoadDriverNotesScreen();
            };
        }

        /// <summary>
        /// Lists the focused drop's order lines, each with a reject action, then lets the driver
        /// complete the delivery. Deliver swaps in the delivery layout inside the same handler.
        /// Completing needs a customer name and a signature. It then marks the drop Delivered,
        /// sends it to the server, emails the contact, may send an ETA to the next drop, returns to
        /// the drop list and rewrites the cache file.
        /// </summary>
        public void LoadOrderDetailsScreen()
        {
            SetContentView(Resource.Layout.ord_orderdetails);
            LoadLogo();

            UpdateDateDisplay();

            //Actionbar button event handlers
            TextView BackToDropDetails = FindViewById<TextView>(Resource.Id.textView_header_back);
            BackToDropDetails.Click += (c, e) =>
            {
                LoadDropDetails();
            };

            //Setup list control and populate
            ListView lv = FindViewById<ListView>(Resource.Id.activity_ordodrdetails_listview);
            OrderItemListAdapter orderItemAdapter = new OrderItemListAdapter(this, DropItems[Focused].OrderLines);
            lv.Adapter = orderItemAdapter;
            // The adapter reports the tapped line's position. Lines already rejected are ignored,
            // so a line can be rejected only once.
            orderItemAdapter.RejectClick += (pos) =>
            {
                FocusedLine = pos;
                if (!(DropItems[Focused].OrderLines[FocusedLine].Rejected))
                {
                    LoadRejectGoodsScreen();
                }
            };

            //Populate Invoice/Order number
            TextView details = FindViewById<TextView>(Resource.Id.activity_ordodrdetails_ordernumber_label);
            // With an invoice number both numbers are shown; without one, only the order
            // reference.
            if (DropItems[Focused].STInvoiceNum != null)
            {
                details.Text = "Order Number: \r\nInv No:" + DropItems[Focused].STInvoiceNum.ToString() + "   Ord No:" + DropItems[Focused].ORReference;
            }
            else
            {
                details.Text = "Order Number: \r\n" + DropItems[Focused].ORReference;
            }

            details = FindViewById<TextView>(Resource.Id.activity_ordodrdetails_CustomerName_label);
            if (DropItems[Focused].SLDescription != null)
            {
                details.Text = DropItems[Focused].SLDescription.ToString();
            }

            Button Deliver = FindViewById<Button>(Resource.Id.activity_ordodrdetails_delivercommit);
            Deliver.Click += (clickSender, ca) =>
            {
                // The delivery form replaces the layout in place, so its Back buttons rebuild the
                // order details screen rather than returning to an earlier one.
                SetContentView(Resource.Layout.ord_orderdetails_delivery);
                LoadLogo();

                UpdateDateDisplay();

                string Invnumber = string.Empty;
                string Ordnumber = string.Empty;
                string orderNumbers = string.Empty;
                string sendEmail = string.Empty;
                if (DropItems[Focused].STInvoiceNum != null)
                {
                    Invnumber = DropItems[Focused].STInvoiceNum.ToString();
                }
                if (DropItems[Focused].ORReference != null)
                {
                    Ordnumber = DropItems[Focused].ORReference.ToString();
                }

                // orderNumbers is shown on screen; sendEmail becomes the email body, with the two
                // numbers on separate lines.
                orderNumbers = "Invoice Number: " + Invnumber + "    OrderNumber: " + Ordnumber;
                sendEmail = "Order has been delivered.Invoice Number: " + Invnumber + System.Environment.NewLine + "OrderNumber: " + Ordnumber;
                FindViewById<TextView>(Resource.Id.activity_orderdel_ordernumber_label).Text = orderNumbers;

                Button DefaultCommit = FindViewById<Button>(Resource.Id.activity_orderdel_Complete);
                DefaultCommit.Click += (clicksender, cs) =>
                {
                    if (FindViewById<EditText>(Resource.Id.activity_orderdel_acceptedby).Text.ToString().Trim() == string.Empty)
                    {
                        AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                        AlertDialog dialog = builder1.Create();
                        dialog.SetMessage("Please enter customer name.");
                        dialog.SetButton("OK", (ev, ex) => { });
                        dialog.Show();
                        return;
                    }
                    // Do file handler for sign
                    MemoryStream stream = new MemoryStream();

                    // The signature must not be blank; the pad's image is exported next.
                    Xamarin.Controls.SignaturePadView Signature = FindViewById<Xamarin.Controls.SignaturePadView>(Resource.Id.signaturePad);
                    if (Signature.IsBlank)
                    {
                        AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                        AlertDialog dialog = builder1.Create();
                        dialog.SetMessage("Please take customer sign.");
                        dialog.SetButton("OK", (x, ev) => { });
                        dialog.Show();
                        return;
                    }
                    // GetImageStreamAsync runs on a worker task, and Wait blocks the UI thread
                    // until the JPEG (black strokes on white) is copied into the memory stream. If
                    // the stream is null, SignImage becomes an empty array.
                    Task.Run(async () =>
                    {
                        using (Stream s = await Signature.GetImageStreamAsync(Xamarin.Controls.SignatureImageFormat.Jpeg, Color.Black, Color.White, true, true))
                        {
                            s?.CopyTo(stream);
                        }
                    }).Wait();
                    DropItems[Focused].SignImage = stream.ToArray();

                    // Status changes are made locally first. InSync stays false here because the
                    // result of UpdateDeliveryStatus is not read.
                    DropItems[Focused].DeliveryStatus = (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Delivered;
                    DropItems[Focused].DeliveryAcceptedBy = FindViewById<EditText>(Resource.Id.activity_orderdel_acceptedby).Text;
                    DropItems[Focused].InSync = false;

                    WeldaVo.DataAquisition.VanLogik.UpdateDeliveryStatus(DropItems[Focused]);
                    // SendEmail discards errors, so a mail failure never stops the delivery flow.
                    SendEmail(sendEmail, DropItems[Focused].ContactEmailAddress);


                    // An ETA is sent for the next stop only when the setting was loaded and
                    // enabled, a next drop exists, and that drop is still Available. With 5 drops
                    // and Focused 3, drop 4 is checked; with Focused 4 there is no next drop.
                    // Location must also be on.
                    if (WeldaVo.StaticVariables.OutForDeliverySetting != null && WeldaVo.StaticVariables.OutForDeliverySetting.IsSendETAViaDelivery && DropItems.Length > Focused + 1 && DropItems[Focused + 1].DeliveryStatus == (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available)
                    {
                        var nextItem = DropItems[Focused + 1];
                        if (OutForDelivery.CheckIfLocationEnable(this))
                        {
                            OutForDelivery.SendOutForDeliveryMessage(nextItem.SLDeliveryAddress, nextItem.ContactName,nextItem.ContactEmailAddress, nextItem.MobileNumber,this);                       
                        }
                    }
                    // The list screen leaves Focused unchanged, so the cache write after it still
                    // targets the delivered drop.
                    LoadDropListScreen(DropItems[Focused].ORDAMN, WeldaVo.StaticVariables.DeliveryDate);
                    if (System.IO.File.Exists(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml"))
                    {
                        System.IO.File.Delete(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                    }
                    WeldaVo.DataOps.ToXML(DropItems[Focused], WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                };

                Button Back = FindViewById<Button>(Resource.Id.activity_orderdel_back);
                Back.Click += (ecs, mex) =>
                {
                    LoadOrderDetailsScreen();
                };

                //Actionbar button event handlers
                TextView BackToDropList = FindViewById<TextView>(Resource.Id.textView_header_back);
                BackToDropList.Click += (ecs, et) =>
                {
                    LoadOrderDetailsScreen();
                };
 
            };

        }

        /// <summary>
        /// Sends the delivered-order mail with a fixed subject, an empty cc and no attachments; any
        /// exception is dropped.
        /// </summary>
        protected void SendEmail(string strEmailBody, string strTo)
        {
            string cc = string.Empty;
            string subject = "Order delivered";
            string attachments = string.Empty;
            try
            {
                WeldaVo.DataAquisition.VanLogik.SendMail(strTo, cc, subject, attachments, strEmailBody);
                
            }
            catch (Exception)
            {

            }
        }



        /// <summary>
        /// Records a failed delivery for the focused drop: a reason from a spinner, free notes and
        /// one proof photo. Commit marks the drop Failed with the current time and sends it to the
        /// server. The drop is cached either way, and the drop list is shown.
        /// </summary>
        public void LoadUnableToDeliverScreen()
        {
            // Clears any bitmap held from an earlier screen.
            TakenPhoto = null;
            SetContentView(Resource.Layout.com_unabletodeliver);
            LoadLogo();

            // Setup spinner stuff
            var spinner = FindViewById<Spinner>(Resource.Id.activity_prompts_reason);
            var adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.ReasonPromptsBasic_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner.Adapter = adapter;
            // A stored reason is matched to a spinner position by its text, so these strings and
            // positions must follow the order of ReasonPromptsBasic_array.
            if (DropItems[Focused].FailedReason.Trim() == "Not Available") { spinner.SetSelection(0); }
            if (DropItems[Focused].FailedReason.Trim() == "Unsafe To Deliver") { spinner.SetSelection(1); }
            if (DropItems[Focused].FailedReason.Trim() == "Refused Delivery") { spinner.SetSelection(2); }

            UpdateDateDisplay();

            // Populatefields
            TextView details = FindViewById<TextView>(Resource.Id.activity_jobdetails_customername);
            details.Text = "Customer: " + DropItems[Focused].SLDescription;

            details = FindViewById<TextView>(Resource.Id.activity_procurement_datetime);
            details.Text = "Date/Time: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            details = FindViewById<EditText>(Resource.Id.activity_procurement_notes);
            details.Text = DropItems[Focused].FailedNotes;

            // Setup image
            WeldaVo.StaticVariables.ActiveImageIndex = 0;
            ImageView imv = this.FindViewById<ImageView>(Resource.Id.activity_procurement_jobphoto);
            // Each drop has one proof photo, named <ORMN>.jpg, so taking another overwrites it.
            // OnActivityResult stores it in ProofImage because the path contains
            // UnableToDeliverDir.
            imv.Click += (object sender, System.EventArgs e) =>
            {
                //// create the output file name
                photoName = WeldaVo.StaticVariables.cacheDirectory + "UnableToDeliverDir/" + DropItems[Focused].ORMN.ToString() + ".jpg";
                ////take photo using the given photoname and set the image
                EvidencePhotoCapture(imv);

            };

            Button DefaultCommit = FindViewById<Button>(Resource.Id.activity_prompts_okay);
            DefaultCommit.Click += (c, e) =>
            {
                // An empty selected item counts as no reason chosen.
                if ((string)spinner.SelectedItem == string.Empty)
                {
                    AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                    AlertDialog dialog = builder1.Create();
                    dialog.SetMessage("Please select the reason.");
                    dialog.SetButton("OK", (x, ev) => { });
                    dialog.Show();
                    return;
                }

                DropItems[Focused].DeliveryStatus = (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Failed;
                DropItems[Focused].FailedReason = (string)spinner.SelectedItem;
                DropItems[Focused].FailedNotes = FindViewById<EditText>(Resource.Id.activity_procurement_notes).Text;
                DropItems[Focused].FailedTime = DateTime.Now;
                DropItems[Focused].InSync = false;

                // When the server accepts the failure, the drop and every one of its lines are
                // flagged in sync. Otherwise they stay flagged as not in sync.
                if (WeldaVo.DataAquisition.VanLogik.UpdateDeliveryStatus(DropItems[Focused]))
                {
                    DropItems[Focused].InSync = true;
                    foreach (Lanvelio.VanLogikDropItemLine Line in DropItems[Focused].OrderLines)
                    {
                        Line.InSync = true;
                    }
                }
                if (System.IO.File.Exists(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml"))
                {
                    System.IO.File.Delete(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                }
                WeldaVo.DataOps.ToXML(DropItems[Focused], WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                LoadDropListScreen(DropItems[Focused].ORDAMN, WeldaVo.StaticVariables.DeliveryDate);
            };

            //Actionbar button event handlers
            Button Cancel = FindViewById<Button>(Resource.Id.activity_prompts_cancel);
            Cancel.Click += (c, e) =>
            {
                LoadDropDetails();
            };

            //Actionbar button event handlers
            TextView BackToDropDetails = FindViewById<TextView>(Resource.Id.textView_header_back);
            BackToDropDetails.Click += (c, e) =>
            {
                LoadDropDetails();
            };
        }

        /// <summary>
        /// Edits the driver note for the focused drop and manages up to ten entrance photos on
        /// disk, with a viewer that steps through them. Photo files are named
        /// &lt;ORMN&gt;_&lt;description without '/', '(' or ')'&gt;&lt;slot&gt;.jpg, so ORMN 501
        /// with description "Shop (A)" gives "501_Shop A2.jpg" for slot 2. Editing is disabled
        /// unless the drop is Available.
        /// </summary>
        public void LoadDriverNotesScreen()
        {
            WeldaVo.StaticVariables.ActiveImageIndex = 0;
            // The ten slots match the ten photo files; OnActivityResult writes each capture into
            // EntranceImages at ActiveImageIndex.
            if (DropItems[Focused].EntranceImages.Length == 0)
            {
                DropItems[Focused].EntranceImages = new Lanvelio.VanLogikDropItemLineImage[10];
            }
            SetContentView(Resource.Layout.com_drivernotes);
            LoadLogo();

            UpdateDateDisplay();

            // Setup UI elements
            TextView Title = FindViewById<TextView>(Resource.Id.activity_drivernote_title);
            Title.Text = "Item:" + DropItems[Focused].SLDescription;
            ImageView imv = this.FindViewById<ImageView>(Resource.Id.activity_procurement_jobphoto);
            TextView Note = FindViewById<TextView>(Resource.Id.activity_drivernote_note);
            Note.Text = DropItems[Focused].SLDriverNote;


            if (DropItems[Focused].DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available)
            {
                Note.Enabled = false;
                imv.Enabled = false;
            }
            imv.Click += (object sender, System.EventArgs e) =>
            {
                // Picks the first slot whose file does not exist yet; slot 1 maps to
                // ActiveImageIndex 0. When all ten files exist the loop changes nothing, so
                // photoName and ActiveImageIndex keep their last values.
                for (int index = 1; index <= 10; index++)
                {
                    if (!File.Exists(WeldaVo.StaticVariables.cacheDirectory + "DriverNotesDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].SLDescription.Replace("/", "").Replace("(", "").Replace(")", "") + index.ToString() + ".jpg"))
                    {
                        WeldaVo.StaticVariables.ActiveImageIndex = index - 1;
                        photoName = WeldaVo.StaticVariables.cacheDirectory + "DriverNotesDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].SLDescription.Replace("/", "").Replace("(", "").Replace(")", "") + index.ToString() + ".jpg";
                        break;
                    }
                }
                EvidencePhotoCapture(imv);
            };

            // The viewer starts on slot 1 and shows it if present; otherwise the layout's default
            // image stays.
            int photoindex = 1;
            photoName = WeldaVo.StaticVariables.cacheDirectory + "DriverNotesDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].SLDescription.Replace("/", "").Replace("(", "").Replace(")", "") + photoindex.ToString() + ".jpg";
            if (File.Exists(photoName))
            {
                using (FileStream stream = new FileStream(photoName, FileMode.Open))
                {

                    TakenPhoto = BitmapFactory.DecodeStream(stream);
                    imv.SetImageBitmap(TakenPhoto);
                    TakenPhoto = null;
                    stream.Close();
                }
            }

            Button previous = FindViewById<Button>(Resource.Id.activity_drivernotes_left);
            previous.Click += (c, ev) =>
            {
                // Previous stops at slot 1. A missing file shows the camera placeholder and sets
                // photoindex to 0, so the next Next shows slot 1. From slot 3 with no file 2,
                // Previous shows the placeholder and Next then goes to 1.
                photoindex -= 1;
                if (photoindex <= 0) { photoindex = 1; }

                photoName = WeldaVo.StaticVariables.cacheDirectory + "DriverNotesDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].SLDescription.Replace("/", "").Replace("(", "").Replace(")", "") + photoindex.ToString() + ".jpg";
                if (File.Exists(photoName))
                {
                    using (FileStream stream = new FileStream(photoName, FileMode.Open))
                    {

                        TakenPhoto = BitmapFactory.DecodeStream(stream);
                        imv.SetImageBitmap(TakenPhoto);
                        TakenPhoto = null;
                        stream.Close();
                    }
                }
                else
                {
                    photoindex = 0;
                    imv.SetImageResource(Resource.Drawable.camera1);
                }

            };
            Button next = FindViewById<Button>(Resource.Id.activity_drivernotes_right);
            next.Click += (c, ev) =>
            {
                // Next wraps from slot 10 back to 1, and a missing file behaves as it does in
                // Previous.
                photoindex++;
                if (photoindex > 10) { photoindex = 1; }
                photoName = WeldaVo.StaticVariables.cacheDirectory + "DriverNotesDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].SLDescription.Replace("/", "").Replace("(", "").Replace(")", "") + photoindex.ToString() + ".jpg";
                if (File.Exists(photoName))
                {
                    using (FileStream stream = new FileStream(photoName, FileMode.Open))
                    {

                        TakenPhoto = BitmapFactory.DecodeStream(stream);
                        imv.SetImageBitmap(TakenPhoto);
                        TakenPhoto = null;
                        stream.Close();
                    }
                }
                else
                {
                    photoindex = 0;
                    imv.SetImageResource(Resource.Drawable.camera1);
                }
            };



            Button DefaultCommit = FindViewById<Button>(Resource.Id.activity_drivernote_commit);
            if (DropItems[Focused].DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available) { DefaultCommit.Visibility = ViewStates.Invisible; }
            DefaultCommit.Click += (c, e) =>
            {
                if (FindViewById<TextView>(Resource.Id.activity_drivernote_note).Text.Trim().Length <= 0)
                {
                    AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                    AlertDialog dialog = builder1.Create();
                    dialog.SetMessage("Please  enter driver notes.");
                    dialog.SetButton("OK", (x, ev) => { });
                    dialog.Show();
                    return;
                }

                // The title was built as "Item:" + SLDescription, and "Item:" is 5 characters, so
                // Substring(5) recovers the description unchanged.
                DropItems[Focused].SLDescription = FindViewById<TextView>(Resource.Id.activity_drivernote_title).Text.Substring(5);
                DropItems[Focused].SLDriverNote = FindViewById<TextView>(Resource.Id.activity_drivernote_note).Text;
                DropItems[Focused].InSync = false;
                // The cached <ORMN>.xml is replaced so the note survives a restart, and the drop
                // is marked not in sync.
                if (System.IO.File.Exists(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml"))
                {
                    System.IO.File.Delete(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                }
                WeldaVo.DataOps.ToXML(DropItems[Focused], WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                LoadDropDetails();
            };

            //Actionbar button event handlers
            Button Cancel = FindViewById<Button>(Resource.Id.activity_drivernote_cancel);
            if (DropItems[Focused].DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available) { Cancel.Visibility = ViewStates.Invisible; }
            Cancel.Click += (c, e) =>
            {
                LoadDropDetails();
            };

            //Actionbar button event handlers
            TextView BackToDropDetails = FindViewById<TextView>(Resource.Id.textView_header_back);
            BackToDropDetails.Click += (c, e) =>
            {
                LoadDropDetails();
            };
        }

        /// <summary>
        /// Rejects all or part of the focused order line with a reason and up to ten photos. Photo
        /// files are named &lt;ORMN&gt;_&lt;ODMN&gt;&lt;slot&gt;.jpg, so ORMN 501, ODMN 77 and slot
        /// 2 give "501_772.jpg". The photo click, Previous and Next work as on the driver notes
        /// screen. Either commit marks the line Rejected and the line and drop not in sync,
        /// rewrites the cache and returns to the order details.
        /// </summary>
        public void LoadRejectGoodsScreen()
        {
            TakenPhoto = null;
            WeldaVo.StaticVariables.ActiveImageIndex = 0;
            // Ten empty slots are created on first use so OnActivityResult can place each capture
            // at ActiveImageIndex.
            if (DropItems[Focused].OrderLines[FocusedLine].RejectedImages.Length == 0)
            {
                DropItems[Focused].OrderLines[FocusedLine].RejectedImages = new Lanvelio.VanLogikDropItemLineImage[10];
            }

            SetContentView(Resource.Layout.ord_rejectgoods);
            LoadLogo();

            // Setup spinner stuff
            var spinner = FindViewById<Spinner>(Resource.Id.activity_prompts_reason);
            var adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.ReasonPromptsBasic_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner.Adapter = adapter;

            UpdateDateDisplay();

            TextView details = FindViewById<TextView>(Resource.Id.activity_rejectgoods_product);
            details.Text = "Product: " + DropItems[Focused].OrderLines[FocusedLine].Product;

            details = FindViewById<TextView>(Resource.Id.activity_rejectgoods_qty);
            details.Text = "Order Qty: " + DropItems[Focused].OrderLines[FocusedLine].Qty.ToString();

            ImageView imv = this.FindViewById<ImageView>(Resource.Id.activity_procurement_jobphoto);
            imv.Click += (object sender, System.EventArgs e) =>
            {
                for (int index = 1; index <= 10; index++)
                {
                    if (!System.IO.File.Exists(WeldaVo.StaticVariables.cacheDirectory + @"RejectGoodsDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].OrderLines[FocusedLine].ODMN.ToString() + index.ToString() + ".jpg"))
                    {
                        WeldaVo.StaticVariables.ActiveImageIndex = index - 1;
                        photoName = WeldaVo.StaticVariables.cacheDirectory + @"RejectGoodsDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].OrderLines[FocusedLine].ODMN.ToString() + index.ToString() + ".jpg";
                        break;
                    }
                }
                //take photo using the given photoname and set the image
                EvidencePhotoCapture(imv);

            };

            int photoindex = 1;
            photoName = WeldaVo.StaticVariables.cacheDirectory + "RejectGoodsDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].OrderLines[FocusedLine].ODMN.ToString() + photoindex.ToString() + ".jpg";
            if (System.IO.File.Exists(photoName))
            {
                using (FileStream stream = new FileStream(photoName, FileMode.Open))
                {

                    TakenPhoto = BitmapFactory.DecodeStream(stream);
                    imv.SetImageBitmap(TakenPhoto);
                    TakenPhoto = null;
                    stream.Close();
                }
            }

            Button previous = this.FindViewById<Button>(Resource.Id.activity_drivernotes_left);
            previous.Click += (object sender, System.EventArgs e) =>
            {
                photoindex -= 1;
                if (photoindex <= 0) { photoindex = 1; }

                photoName = WeldaVo.StaticVariables.cacheDirectory + "RejectGoodsDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].OrderLines[FocusedLine].ODMN.ToString() + photoindex.ToString() + ".jpg";
                if (System.IO.File.Exists(photoName))
                {
                    using (FileStream stream = new FileStream(photoName, FileMode.Open))
                    {

                        TakenPhoto = BitmapFactory.DecodeStream(stream);
                        imv.SetImageBitmap(TakenPhoto);
                        TakenPhoto = null;
                        stream.Close();
                    }
                }
                else
                {
                    photoindex = 0;
                    imv.SetImageResource(Resource.Drawable.camera1);
                }

            };
            Button next = this.FindViewById<Button>(Resource.Id.activity_drivernotes_right);
            next.Click += (object sender, System.EventArgs e) =>
            {
                photoindex++;
                if (photoindex > 10) { photoindex = 1; }
                photoName = WeldaVo.StaticVariables.cacheDirectory + "RejectGoodsDir/" + DropItems[Focused].ORMN.ToString() + "_" + DropItems[Focused].OrderLines[FocusedLine].ODMN.ToString() + photoindex.ToString() + ".jpg";
                if (System.IO.File.Exists(photoName))
                {
                    using (FileStream stream = new FileStream(photoName, FileMode.Open))
                    {

                        TakenPhoto = BitmapFactory.DecodeStream(stream);
                        imv.SetImageBitmap(TakenPhoto);
                        TakenPhoto = null;
                        stream.Close();
                    }
                }
                else
                {
                    photoindex = 0;
                    imv.SetImageResource(Resource.Drawable.camera1);
                }
            };

            Button DefaultCommit = FindViewById<Button>(Resource.Id.activity_prompts_okay);
            DefaultCommit.Click += (c, e) =>
            {
                // A full reject moves the whole quantity to RejectedQty: Qty 10 becomes
                // RejectedQty 10 and Qty 0.
                DropItems[Focused].OrderLines[FocusedLine].Rejected = true;
                DropItems[Focused].OrderLines[FocusedLine].RejectedQty = DropItems[Focused].OrderLines[FocusedLine].Qty;
                DropItems[Focused].OrderLines[FocusedLine].Qty = 0;
                DropItems[Focused].OrderLines[FocusedLine].RejectedReason = (string)spinner.SelectedItem;

                if (TakenPhoto != null)
                {
                    MemoryStream stream1 = new MemoryStream();
                    TakenPhoto.Compress(Bitmap.CompressFormat.Jpeg, 30, stream1);
                }
                DropItems[Focused].OrderLines[FocusedLine].InSync = false;
                DropItems[Focused].InSync = false;
                if (System.IO.File.Exists(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml"))
                {
                    System.IO.File.Delete(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                }
                WeldaVo.DataOps.ToXML(DropItems[Focused], WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                LoadOrderDetailsScreen();
            };

            //Actionbar button event handlers
            Button PartReject = FindViewById<Button>(Resource.Id.activity_prompts_partreject);
            PartReject.Click += (c, e) =>
            {
                // outputVal starts as the current quantity, so confirming without typing rejects
                // the whole line. The TextChanged handler replaces it with whatever is typed.
                string outputVal = DropItems[Focused].OrderLines[FocusedLine].Qty.ToString();
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                EditText text = new EditText(this);
                text.InputType = global::Android.Text.InputTypes.ClassNumber;
                alert.SetMessage(DropItems[Focused].OrderLines[FocusedLine].Product);
                alert.SetNegativeButton("Cancel", (senderAlert, args) =>
                {

                });
                alert.SetPositiveButton("Part Reject", (senderAlert, args) =>
                {
                    // Empty or zero input does nothing, and more than the line quantity shows an
                    // error. Otherwise the amount moves across: Qty 10 with 4 typed leaves Qty 6
                    // and RejectedQty 4.
                    if (outputVal != string.Empty && Convert.ToDouble(outputVal) > 0)
                    {
                        if (Convert.ToDouble(outputVal) > DropItems[Focused].OrderLines[FocusedLine].Qty)
                        {
                            AlertDialog.Builder builder1 = new AlertDialog.Builder(this);
                            AlertDialog dialog = builder1.Create();
                            dialog.SetMessage("Reject quantity should be less or equal than total quantity(" + DropItems[Focused].OrderLines[FocusedLine].Qty.ToString() + ").");
                            dialog.SetButton("OK", (x, ev) => { });
                            dialog.Show();
                        }
                        else
                        {
                            DropItems[Focused].OrderLines[FocusedLine].Rejected = true;
                            DropItems[Focused].OrderLines[FocusedLine].Qty = DropItems[Focused].OrderLines[FocusedLine].Qty - Convert.ToDouble(outputVal);
                            DropItems[Focused].OrderLines[FocusedLine].RejectedQty = Convert.ToDouble(outputVal);
                            DropItems[Focused].OrderLines[FocusedLine].RejectedReason = (string)spinner.SelectedItem;
                            if (TakenPhoto != null)
                            {
                                MemoryStream stream1 = new MemoryStream();
                                TakenPhoto.Compress(Bitmap.CompressFormat.Jpeg, 30, stream1);
                            }
                            DropItems[Focused].OrderLines[FocusedLine].InSync = false;
                            DropItems[Focused].InSync = false;
                            if (System.IO.File.Exists(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml"))
                            {
                                System.IO.File.Delete(WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                            }
                            WeldaVo.DataOps.ToXML(DropItems[Focused], WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + DropItems[Focused].ORMN.ToString() + ".xml");
                            LoadOrderDetailsScreen();
                        }
                    }
                });
                // On the UI thread, the input's text size is reduced by 4 and the input is placed
                // in a centred layout before the dialog is shown.
                RunOnUiThread(() =>
                {
                    text.TextSize = text.TextSize - 4;
                    text.TextChanged += (object senders, Android.Text.TextChangedEventArgs es) =>
                    {
                        outputVal = text.Text;
                    };
                    LinearLayout ll = new LinearLayout(this);
                    ll.AddView(text);
                    ll.Orientation = Orientation.Vertical;
                    ll.SetGravity(GravityFlags.Center);
                    alert.SetView(ll);
                    alert.Show();
                });
            };

            //Actionbar button event handlers
            Button Cancel = FindViewById<Button>(Resource.Id.activity_prompts_cancel);
            Cancel.Click += (c, e) =>
            {
                LoadOrderDetailsScreen();
            };

            //Actionbar button event handlers
            TextView BackToOrderDetails = FindViewById<TextView>(Resource.Id.textView_header_back);
            BackToOrderDetails.Click += (c, e) =>
            {
                LoadOrderDetailsScreen();
            };
        }
        #region BackgroundProcessFunctions
        /// <summary>
        /// Puts the logo and the "logged in as" line into the current layout. The label is missing
        /// from some layouts, so it is checked for null, and it is filled only once a user with a
        /// positive ID has signed in.
        /// </summary>
        private void LoadLogo()
        {
            // Update logo
            ImageView LogoIMG = FindViewById<ImageView>(Resource.Id.imageView_header_logo);
            if (WeldaVo.StaticVariables.logo != null)
            {
                LogoIMG.SetImageBitmap(WeldaVo.StaticVariables.logo);
            }

            // Update label
            TextView DisplayUserName = FindViewById<TextView>(Resource.Id.textView_mainmenu_LoggedInAsLabel);
            if (DisplayUserName != null && !string.IsNullOrWhiteSpace(WeldaVo.StaticVariables.User) && WeldaVo.StaticVariables.UserID > 0)
            {
                DisplayUserName.SetText(LoggedInInfoTemplate.Replace("@Name", WeldaVo.StaticVariables.User).Replace("@ID", WeldaVo.StaticVariables.UserID.ToString()), TextView.BufferType.Normal);
            }
        }

        /// <summary>
        /// Fetches the route's drops from the server and merges local work into them before
        /// replacing DropItems. For a drop found locally by ORMN whose status differs, the local
        /// status is sent to the server, and the local delivery fields and entrance images are
        /// kept. Order lines matched by ODMN always keep their local reject state. On an error an
        /// alert is shown and nothing changes. On success each cached drop file is deleted and one
        /// file per fetched drop is written.
        /// </summary>
        private void PopulateDropList(int RouteID, DateTime deliveryDate)
        {
            try
            {
                Lanvelio.VanLogikDropItem[] DropItemsFromServer = WeldaVo.DataAquisition.VanLogik.GetDropsOnRoute(RouteID, deliveryDate);
                foreach (Lanvelio.VanLogikDropItem NewItem in DropItemsFromServer)
                {

                    foreach (Lanvelio.VanLogikDropItem ExistingItem in DropItems)
                    {
                        if (ExistingItem.ORMN == NewItem.ORMN)
                        {
                            // For example, the server says Available and the device says
                            // Delivered: the device state is sent up and kept.
                            if (NewItem.DeliveryStatus != ExistingItem.DeliveryStatus)
                            {
                                WeldaVo.DataAquisition.VanLogik.UpdateDeliveryStatus(ExistingItem);
                                NewItem.DeliveryAcceptedBy = ExistingItem.DeliveryAcceptedBy;
                                NewItem.DeliveryStatus = ExistingItem.DeliveryStatus;
                                NewItem.ProofImage = ExistingItem.ProofImage;
                                NewItem.FailedReason = ExistingItem.FailedReason;
                                NewItem.FailedTime = ExistingItem.FailedTime;
                                // Images are copied slot by slot, into a fresh ten-slot array when
                                // the server's copy has none.
                                if (ExistingItem.EntranceImages != null && ExistingItem.EntranceImages.Length != 0)
                                {
                                    if (NewItem.EntranceImages == null || NewItem.EntranceImages.Length == 0)
                                    {
                                        NewItem.EntranceImages = new Lanvelio.VanLogikDropItemLineImage[10];
                                    }
                                    for (int index = 0; index < ExistingItem.EntranceImages.Length; index++)
                                    {
                                        if (ExistingItem.EntranceImages[index] != null)
                                        {
                                            Lanvelio.VanLogikDropItemLineImage newimage = new Lanvelio.VanLogikDropItemLineImage();
                                            newimage.Image = ExistingItem.EntranceImages[index].Image;
                                            NewItem.EntranceImages.SetValue(newimage, index);
                                        }
                                    }
                                }
                                NewItem.InSync = ExistingItem.InSync;
                            }

                            // Line state is merged whatever the drop status, so rejects recorded
                            // on the device survive a Sync.
                            foreach (Lanvelio.VanLogikDropItemLine NewLine in NewItem.OrderLines)
                            {
                                foreach (Lanvelio.VanLogikDropItemLine ExistingLine in ExistingItem.OrderLines)
                                {
                                    if (NewLine.ODMN == ExistingLine.ODMN)
                                    {
                                        NewLine.Rejected = ExistingLine.Rejected;
                                        if (ExistingLine.RejectedImages != null && ExistingLine.RejectedImages.Length != 0)
                                        {
                                            if (NewLine.RejectedImages == null || NewLine.RejectedImages.Length == 0)
                                            {
                                                NewLine.RejectedImages = new Lanvelio.VanLogikDropItemLineImage[10];
                                            }
                                            for (int index = 0; index < ExistingLine.RejectedImages.Length; index++)
                                            {
                                                if (ExistingLine.RejectedImages[index] != null)
                                                {
                                                    Lanvelio.VanLogikDropItemLineImage newimage = new Lanvelio.VanLogikDropItemLineImage();
                                                    newimage.Image = ExistingLine.RejectedImages[index].Image;
                                                    NewLine.RejectedImages.SetValue(newimage, index);
                                                }
                                            }
                                        }
                                        NewLine.RejectedReason = ExistingLine.RejectedReason;
                                        NewLine.InSync = ExistingLine.InSync;
                                    }
                                }
                            }
                        }
                    }
                }

                // Drops that exist only on the device disappear here, because the server list
                // replaces the array.
                DropItems = DropItemsFromServer;
            }
            catch (Exception Ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage("Unable to update drop list, please check connection.  " + Ex.Message + " : " + Ex.Source);
                alert.SetPositiveButton("Ok", (senderAlert, args) =>
                {

                });
                RunOnUiThread(() => { alert.Show(); });
                return;
            }
            // The cache is rebuilt from scratch so it holds exactly the drops of this route.
            string[] Files = System.IO.Directory.EnumerateFiles(WeldaVo.StaticVariables.cacheDirectory + "DropItems").ToArray();
            foreach (string file in Files)
            {
                System.IO.File.Delete(file);
            }
            foreach (Lanvelio.VanLogikDropItem Item in DropItems)
            {
                WeldaVo.DataOps.ToXML(Item, WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + Item.ORMN.ToString() + ".xml");
            }
        }

        private void PopulateDropList_old(int RouteID, DateTime deliveryDate)
        {
            try
            {
                Lanvelio.VanLogikDropItem[] DropItemsFromServer = WeldaVo.DataAquisition.VanLogik.GetDropsOnRoute(RouteID, deliveryDate);

                // Now, set drops that have already been delivered/failed
                foreach (Lanvelio.VanLogikDropItem NewItem in DropItemsFromServer)
                {
                    foreach (Lanvelio.VanLogikDropItem ExistingItem in DropItems)
                    {
                        if (ExistingItem.ORMN == NewItem.ORMN)
                        {
                            if (NewItem.DeliveryStatus == (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available && ExistingItem.DeliveryStatus != (int)Lanvelio.VanLogikDropItem.DeliveryStatusLookup.Available)
                            {
                                WeldaVo.DataAquisition.VanLogik.UpdateDeliveryStatus(ExistingItem);
                                NewItem.DeliveryAcceptedBy = ExistingItem.DeliveryAcceptedBy;
                                NewItem.DeliveryStatus = ExistingItem.DeliveryStatus;
                                NewItem.ProofImage = ExistingItem.ProofImage;
                                NewItem.FailedReason = ExistingItem.FailedReason;
                                NewItem.FailedTime = ExistingItem.FailedTime;
                                NewItem.EntranceImages[0] = ExistingItem.EntranceImages[0];
                                NewItem.InSync = ExistingItem.InSync;
                            }

                            foreach (Lanvelio.VanLogikDropItemLine NewLine in NewItem.OrderLines)
                            {
                                foreach (Lanvelio.VanLogikDropItemLine ExistingLine in ExistingItem.OrderLines)
                                {
                                    if (NewLine.ODMN == ExistingLine.ODMN)
                                    {
                                        NewLine.Rejected = ExistingLine.Rejected;
                                        if (ExistingLine.RejectedImages != null && ExistingLine.RejectedImages.Length != 0)
                                        {
                                            if (NewLine.RejectedImages == null || NewLine.RejectedImages.Length == 0)
                                            {
                                                NewLine.RejectedImages = new Lanvelio.VanLogikDropItemLineImage[10];
                                            }
                                            for (int index = 0; index < ExistingLine.RejectedImages.Length; index++)
                                            {
                                                if (ExistingLine.RejectedImages[index] != null)
                                                {
                                                    Lanvelio.VanLogikDropItemLineImage newimage = new Lanvelio.VanLogikDropItemLineImage();
                                                    newimage.Image = ExistingLine.RejectedImages[index].Image;
                                                    NewLine.RejectedImages.SetValue(newimage, index);
                                                }
                                            }
                                        }
                                        NewLine.RejectedReason = ExistingLine.RejectedReason;
                                        NewLine.InSync = ExistingLine.InSync;
                                    }
                                }
                            }
                        }
                    }
                }
                // Last, no local changes, pull all
                DropItems = DropItemsFromServer;

            }
            catch (Exception Ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage("Unable to update drop list, please check connection.  " + Ex.Message + " : " + Ex.Source);
                alert.SetPositiveButton("Ok", (senderAlert, args) =>
                {

                });
                RunOnUiThread(() => { alert.Show(); });
                return;
            }
            string[] Files = System.IO.Directory.EnumerateFiles(WeldaVo.StaticVariables.cacheDirectory + "DropItems").ToArray();
            foreach (string file in Files)
            {
                System.IO.File.Delete(file);
            }

            bool Success = true;
            foreach (Lanvelio.VanLogikDropItem Item in DropItems)
            {
                if (!Item.InSync)
                {
                    bool Updated = false;
                    try
                    {
                        Updated = WeldaVo.DataAquisition.VanLogik.UpdateDeliveryStatus(Item);
                    }
                    catch (Exception)
                    {
                        Success = false;
                    }

                    if (Updated)
                    {
                        Item.InSync = true;
                        foreach (Lanvelio.VanLogikDropItemLine Line in Item.OrderLines)
                        {
                            Line.InSync = true;
                        }
                    }
                    else
                    {
                        Success = false;
                    }
                }
                WeldaVo.DataOps.ToXML(Item, WeldaVo.StaticVariables.cacheDirectory + @"DropItems/" + Item.ORMN.ToString() + ".xml");
            }

            if (!Success)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage("Not all drops successfully synchronised. Please resync after checking connection.");
                alert.SetPositiveButton("Ok", (senderAlert, args) =>
                {

                });
                RunOnUiThread(() => { alert.Show(); });
            }
        }

        /// <summary>
        /// Asks the server to commit this driver's route choices for the date. A false result asks
        /// the driver to retry; an exception is ignored.
        /// </summary>
        private void UpdateRouteCommitStatus(DateTime deliveryDate)
        {
            try
            {
                var success = WeldaVo.DataAquisition.VanLogik.UpdateRouteCommitStatus(WeldaVo.StaticVariables.UserID, deliveryDate);
                if (!success)
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetMessage("Please re-commit after checking connection.");
                    alert.SetPositiveButton("Ok", (senderAlert, args) =>
                    {

                    });
                    RunOnUiThread(() => { alert.Show(); });
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Loads every route for the date in ShowAllRoutes mode, otherwise only this driver's
        /// routes. On failure an alert is shown and RouteItems keeps its previous contents.
        /// </summary>
        private void PopulateRouteList(DateTime deliveryDate)
        {
            try
            {
                if (WeldaVo.StaticVariables.ShowAllRoutes)
                {
                    RouteItems = WeldaVo.DataAquisition.VanLogik.GetAllRoutesToDeliver(deliveryDate);
                }
                else
                {
                    RouteItems = WeldaVo.DataAquisition.VanLogik.GetRoutes(WeldaVo.StaticVariables.UserID, deliveryDate);
                }
            }
            catch (Exception Ex)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage("Unable to fetch route list, please check connection.  " + Ex.Message + " : " + Ex.Source);
                alert.SetPositiveButton("Ok", (senderAlert, args) =>
                {

                });
                RunOnUiThread(() => { alert.Show(); });
                return;
            }
        }

        private object[] GenerateGoogleMap()
        {
            try
            {
                return WeldaVo.DataAquisition.CoreFunctions.GetGoogleMapImageUri(DropItems[Focused].SLDeliveryAddress, lastLocation.Longitude, lastLocation.Latitude);
            }
            catch
            {
                Toast.MakeText(this, "Failed to get map.", ToastLength.Long).Show();
                return new object[] { "", 0 };
            }
        }

        /// <summary>
        /// Shows the delivery date and its weekday on two lines, or today's when no date has been
        /// picked; a Monday shows the short date, then "Monday".
        /// </summary>
        private void UpdateDateDisplay()
        {
            TextView DisplayDate = FindViewById<TextView>(Resource.Id.textView_header_selecteddate);
            if (WeldaVo.StaticVariables.DeliveryDate != new DateTime())
            {
                DisplayDate.Text = WeldaVo.StaticVariables.DeliveryDate.ToShortDateString() + "\r\n" + WeldaVo.StaticVariables.DeliveryDate.DayOfWeek.ToString();
            }
            else
            {
                DisplayDate.Text = DateTime.Now.ToShortDateString() + "\r\n" + DateTime.Now.DayOfWeek.ToString();
            }
        }
        #endregion
        #region OverriddenFunctions
        /// <summary>
        /// The hardware back key clicks the current screen's header back label, so it matches the
        /// on-screen link. On a layout without that label the lookup gives null, the exception is
        /// discarded and nothing happens. The base handler is not called, so back does not close
        /// the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                TextView tv = FindViewById<TextView>(Resource.Id.textView_header_back);
                tv.PerformClick();
            }
            catch
            { }
        }

        /// <summary>
        /// Keeps only the latest fix; this activity is registered for GPS updates in LoadStage2.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            lastLocation = location;
        }

        /// <summary>
        /// Holds the most recently decoded photo for the screens and OnActivityResult; setting it
        /// also resets WhereToSave to Undefined.
        /// </summary>
        public Bitmap TakenPhoto
        {
            get
            {
                return _TakenPhoto;
            }
            set
            {
                _TakenPhoto = value;

                switch (WhereToSave)
                {
                    case PhotoTarget.Undefined:
                        break;
                    case PhotoTarget.Reject:
                        break;
                    case PhotoTarget.Signature:
                        break;
                    case PhotoTarget.Entrance:
                        break;
                }


                WhereToSave = PhotoTarget.Undefined;
            }
        }

        private Bitmap _TakenPhoto;
        /// <summary>
        /// Path of the photo being taken or viewed, shared by the screens, EvidencePhotoCapture and
        /// OnActivityResult. The folder in it (RejectGoodsDir, DriverNotesDir or
        /// UnableToDeliverDir) decides where a captured image is stored.
        /// </summary>
        private string photoName;

        /// <summary>
        /// Starts the camera with photoName as the output file and request code 0, and remembers
        /// which ImageView to refresh. The file is created empty first; CreateNewFile leaves an
        /// existing file alone, so a retake overwrites it.
        /// </summary>
        public void EvidencePhotoCapture(ImageView output)
        {
            ImageDisplay = output;

            Intent i = new Intent(MediaStore.ActionImageCapture);
            Java.IO.File file = new Java.IO.File(photoName);
            file.CreateNewFile();
            i.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(file));
            StartActivityForResult(i, 0);
        }

        /// <summary>
        /// ImageView to update when the camera returns; set by EvidencePhotoCapture.
        /// </summary>
        ImageView ImageDisplay;
        /// <summary>
        /// Handles the camera result for request code 0. On success the saved photo is decoded,
        /// recompressed as JPEG at quality 30 and stored by the folder in photoName: a
        /// rejected-line slot or an entrance slot at ActiveImageIndex, or the proof image. The
        /// ImageView is then refreshed. On cancel, the empty file made by EvidencePhotoCapture is
        /// deleted so the slot search does not count it as a taken photo.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (resultCode == Result.Ok)
            {
                if (requestCode == 0)
                {
                    base.OnActivityResult(requestCode, resultCode, data);
                    // The camera app may return Ok without having written the file.
                    if (!File.Exists(photoName))
                    {
                        return;
                    }
                    using (FileStream stream1 = new FileStream(photoName, FileMode.Open))
                    {
                        TakenPhoto = BitmapFactory.DecodeStream(stream1);
                        if (photoName.Contains("RejectGoodsDir"))
                        {
                            MemoryStream memory = new MemoryStream();
                            TakenPhoto.Compress(Bitmap.CompressFormat.Jpeg, 30, memory);
                            Lanvelio.VanLogikDropItemLineImage item = new Lanvelio.VanLogikDropItemLineImage();
                            item.Image = memory.ToArray();
                            DropItems[Focused].OrderLines[FocusedLine].RejectedImages.SetValue(item, WeldaVo.StaticVariables.ActiveImageIndex);
                        }
                        if (photoName.Contains("DriverNotesDir"))
                        {
                            MemoryStream memory = new MemoryStream();
                            TakenPhoto.Compress(Bitmap.CompressFormat.Jpeg, 30, memory);
                            Lanvelio.VanLogikDropItemLineImage item = new Lanvelio.VanLogikDropItemLineImage();
                            item.Image = memory.ToArray();
                            DropItems[Focused].EntranceImages.SetValue(item, WeldaVo.StaticVariables.ActiveImageIndex);
                        }
                        if (photoName.Contains("UnableToDeliverDir"))
                        {
                            MemoryStream memory = new MemoryStream();
                            TakenPhoto.Compress(Bitmap.CompressFormat.Jpeg, 30, memory);
                            DropItems[Focused].ProofImage = memory.ToArray();
                        }
                        ImageDisplay.SetImageBitmap(TakenPhoto);
                    }
                }
            }
            else
            {
                if (resultCode == Result.Canceled)
                {
                    if (File.Exists(photoName))
                    {
                        File.Delete(photoName);
                    }
                }
            }
        }
        #endregion
        #region OverriddenAbstractImplementationFunctions

        /// <summary>
        /// ILocationListener requires these three members; provider and status changes are ignored.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {

        }

        public void OnProviderEnabled(string provider)
        {

        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {

        }
        #endregion
        /// <summary>
        /// Collects each listed permission that is denied and requests them together with code 101;
        /// when none is denied, nothing is asked. It runs on every resume, so a permission
        /// withdrawn in settings is requested again on return.
        /// </summary>
        private void RequestPermissions()
        {
            List<string> Permissions = null;

            try
            {
                Permissions = new List<string>();

                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) == Permission.Denied)
                {
                    Permissions.Add(Android.Manifest.Permission.WriteExternalStorage);
                }
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) == Permission.Denied)
                {
                    Permissions.Add(Android.Manifest.Permission.Camera);
                }
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessFineLocation) == Permission.Denied)
                {
                    Permissions.Add(Android.Manifest.Permission.AccessFineLocation);
                }
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Denied)
                {
                    Permissions.Add(Android.Manifest.Permission.AccessCoarseLocation);
                }
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Internet) == Permission.Denied)
                {
                    Permissions.Add(Android.Manifest.Permission.Internet);
                }
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessNetworkState) == Permission.Denied)
                {
                    Permissions.Add(Android.Manifest.Permission.AccessNetworkState);
                }
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessWifiState) == Permission.Denied)
                {
                    Permissions.Add(Android.Manifest.Permission.AccessWifiState);
                }
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.SendSms) == Permission.Denied)
                {
                    Permissions.Add(Android.Manifest.Permission.SendSms);
                }

                if (Permissions.Count > 0)
                {
                    ActivityCompat.RequestPermissions(this, Permissions.ToArray(), 101);
                    return;
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                Permissions = null;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            RequestPermissions();
        }

        /// <summary>
        /// For code 101, any denied result shows a toast, closes this activity and opens the app's
        /// system settings page. With three results and the second denied, the loop stops at that
        /// one. AskToInstall's install permission request uses the same code.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            try
            {
                if (requestCode == 101)
                {
                    bool allPermissionsAllowed = true;
                    for (int i = 0; i < permissions.Length; i++)
                    {
                        if (grantResults[i] != Permission.Granted)
                        {
                            allPermissionsAllowed = false;
                            break;
                        }
                    }
                    if (!allPermissionsAllowed)
                    {
                        Toast.MakeText(this, "Please ALLOW REQUESTED PERMISSIONS to proceed!", ToastLength.Long).Show();
                        Android.Content.Intent intent = new Android.Content.Intent();
                        intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                        intent.AddCategory(Intent.CategoryDefault);
                        intent.SetData(Android.Net.Uri.FromParts("package", this.ApplicationInfo.PackageName, null));
                        intent.AddFlags(ActivityFlags.NewTask);
                        intent.AddFlags(ActivityFlags.NoHistory);
                        intent.AddFlags(ActivityFlags.ExcludeFromRecents);
                        // Finish runs before StartActivity. NewTask, NoHistory and
                        // ExcludeFromRecents keep the settings page out of this app's task and its
                        // recents entry.
                        Finish();
                        StartActivity(intent);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
