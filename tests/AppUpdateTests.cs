/*
 * Exercises the update check that runs at sign-in, driving a simulated phone against a test back
 * office. Publishing seeds the back office data with a published version and the first driver's
 * update permission and stored version. Archive writes a minimal zip whose manifest names a
 * package, placed either in the back office's package folder or straight in the phone's download
 * folder, which Downloads locates. Each test signs in and answers the update dialog if one
 * appears. It then checks the screen transcript, the back office log and the files left on disk.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace Tests
{
    public class AppUpdateTests
    {
        /// <summary>A driver allowed updates signs in while the back office publishes this version.</summary>
        static Phone Publishing(string version, string driversVersion = "1.0", bool allowed = true)
        {
            // The phone is built first because its back office owns the data being seeded, and the
            // seeds must be in place before the test calls SignIn, which is when the dialog
            // appears.
            var phone = new Phone();
            var data = phone.BackOffice.Server.Operations.Data;
            data.PublishedVersion = version;
            // Index 0 is the driver whose fields the version-recorded test later reads back, so
            // sign-in works against this entry.
            data.Drivers[0].IsAppUpdateAllowed = allowed;
            data.Drivers[0].AppVersion = driversVersion;
            return phone;
        }

        static void Archive(string file, string package)
        {
            // The inner using closes the entry stream before the outer one closes the zip, so the
            // archive is complete on disk before the phone reads it; only the package attribute
            // changes between tests.
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("AndroidManifest.xml").Open()))
                writer.Write("<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\"" + package + "\" android:versionName=\"1.1\" />");
        }

        /// <summary>
        /// Combines the phone's data folder with the external-storage path used for update
        /// downloads; tests write into it before sign-in and call Directory.GetFiles on it after,
        /// so it exists already.
        /// </summary>
        static string Downloads(Phone phone) => Path.Combine(phone.DataFolder, "sdcard", "Lanvelio/Vanlogik/AutoUpdateDownload");

        [Fact]
        public void ANewerVersionIsDownloadedAndHandedToTheInstaller()
        {
            using (var phone = Publishing("1.1"))
            {
                // The package given here matches the authority in the installer content URI
                // asserted below; the other-package test shows that a different name stops the
                // install.
                Archive(Path.Combine(phone.BackOffice.ApkFolder, "1.1.zip"), "VanLogik_POD.VanLogik_POD");
                phone.SignIn();
                Assert.Contains("dialog \"App Update\": \"A new version is available, app will download the latest version and install.\"", phone.Screen);

                phone.Do("button OK");
                Assert.Contains("PublishedAPK 1.1.zip", phone.BackOffice.Log);
                // Matched with a pattern because the progress count shown before completion is not
                // fixed.
                Assert.Matches("device: progress: [0-9]+/100 Download Complete", phone.Screen);
                Assert.Contains("device: installer: content://VanLogik_POD.VanLogik_POD/AutoUpdateDownload/1.1.apk", phone.Screen);
                Assert.True(File.Exists(Path.Combine(Downloads(phone), "1.1.apk")));
            }
        }

        [Fact]
        public void AnArchiveAlreadyDownloadedIsInstalledWithoutADownload()
        {
            using (var phone = Publishing("1.1"))
            {
                // Writing 1.1.apk straight into the download folder makes the version count as
                // already downloaded, so the dialog wording changes and the back office log must
                // show no package request.
                Archive(Path.Combine(Downloads(phone), "1.1.apk"), "VanLogik_POD.VanLogik_POD");
                phone.SignIn();
                Assert.Contains("\"A new version is available and already downloaded, app will install the latest version.\"", phone.Screen);
                Assert.Contains("device: installer: content://", phone.Do("button OK"));
                Assert.DoesNotContain("PublishedAPK", phone.BackOffice.Log);
            }
        }

        [Fact]
        public void AnArchiveOfAnotherPackageIsDeletedAndNotInstalled()
        {
            using (var phone = Publishing("1.1"))
            {
                // Same layout as the first test but with a different package name; after OK
                // nothing reaches the installer and the download folder ends up empty, so the
                // fetched file is removed, not kept.
                Archive(Path.Combine(phone.BackOffice.ApkFolder, "1.1.zip"), "some.other.app");
                phone.SignIn();
                phone.Do("button OK");
                Assert.DoesNotContain("installer:", phone.Screen);
                Assert.Empty(Directory.GetFiles(Downloads(phone)));
            }
        }

        [Fact]
        public void AFailedDownloadClosesItsProgressAndSignInOffersTheUpdateAgain()
        {
            using (var phone = Publishing("1.1"))
            {
                // No archive is written, so the back office logs the package as missing; the
                // progress display must be gone and tapping sign-in again must bring the update
                // dialog back.
                phone.SignIn();
                phone.Do("button OK");
                Assert.Contains("PublishedAPK 1.1.zip (missing)", phone.BackOffice.Log);
                Assert.DoesNotContain("progress:", phone.Screen);
                Assert.Contains("dialog \"App Update\"", phone.Do("tap button_driverlogin_signin"));
            }
        }

        [Fact]
        public void AnOlderPublishedVersionIsNoUpdate()
        {
            // 0.9 is below the 1.0 the app reports in the next test, so sign-in goes straight to
            // the main menu without asking for a package.
            using (var phone = Publishing("0.9"))
            {
                phone.SignIn();
                Assert.Contains(": main_menu", phone.Screen);
                Assert.DoesNotContain("PublishedAPK", phone.BackOffice.Log);
            }
        }

        [Fact]
        public void OnThePublishedVersionTheDriversVersionIsRecordedAndDownloadsCleared()
        {
            // The published version equals the running one while the driver's stored version lags
            // at 0.9; sign-in must log the update for driver 1 with 1.0, write 1.0 back and delete
            // the stale 1.0.apk written below.
            using (var phone = Publishing("1.0", driversVersion: "0.9"))
            {
                File.WriteAllText(Path.Combine(Downloads(phone), "1.0.apk"), "old");
                phone.SignIn();
                Assert.Contains(": main_menu", phone.Screen);
                Assert.Contains("UpdateDriverAppVersion 1 True 1.0", phone.BackOffice.Log);
                Assert.Equal("1.0", phone.BackOffice.Server.Operations.Data.Drivers[0].AppVersion);
                Assert.Empty(Directory.GetFiles(Downloads(phone)));
            }
        }

        [Fact]
        public void ADriverNotAllowedUpdatesSkipsThem()
        {
            // With updates disallowed, the new-version query itself is never made, not just the
            // dialog skipped.
            using (var phone = Publishing("1.1", allowed: false))
            {
                phone.SignIn();
                Assert.Contains(": main_menu", phone.Screen);
                Assert.DoesNotContain("VanLogikGetNewVersion", phone.BackOffice.Log);
            }
        }
    }
}
