// Stand-in for Mono.Android's Android.OS, .Net, .Provider, .Content.PM, .Content.Res, .Locations, .Telephony,
// .Util, Android.Manifest and Android.Resource, Java.IO and Java.Util.Regex, and the support library's
// Android.Support.V4.*: each member does the plain thing, from the device's state.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
            public const string AccessWifiState = "android.permission.ACCESS_WIFI_STATE";
            public const string Camera = "android.permission.CAMERA";
            public const string InstallPackages = "android.permission.INSTALL_PACKAGES";
            public const string Internet = "android.permission.INTERNET";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string RequestInstallPackages = "android.permission.REQUEST_INSTALL_PACKAGES";
            public const string SendSms = "android.permission.SEND_SMS";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    /// <summary>The framework's own resources.</summary>
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleSpinnerDropDownItem = 0x01090009;
            public const int SimpleSpinnerItem = 0x01090008;
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public enum BuildVersionCodes { M = 23, N = 24, O = 26, P = 28 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)Device.SdkInt;
        }
    }

    public static class Environment
    {
        /// <summary>
        /// A folder named sdcard under the device's data folder, where Android gives the device's
        /// primary shared storage.
        /// </summary>
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Path.Combine(Device.DataFolder, "sdcard"));
    }

    public static class StrictMode
    {
        /// <summary>
        /// Does nothing with the policy, where Android installs it for the process.
        /// </summary>
        public static void SetVmPolicy(VmPolicy policy) { }

        public sealed class VmPolicy : Java.Lang.Object
        {
            public sealed class Builder : Java.Lang.Object
            {
                public VmPolicy Build() => new VmPolicy();
            }
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public static Uri FromParts(string scheme, string ssp, string fragment) => new Uri(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));
        public override string ToString() => text;
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }

    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum Permission { Granted = 0, Denied = -1 }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }

    /// <summary>
    /// GetPackageInfo ignores its package name and flags and reads the app's own manifest, where
    /// Android throws NameNotFoundException for a package not installed. The archive reader loads
    /// AndroidManifest.xml as text XML, but a built APK stores it as binary XML, so for such an APK
    /// it returns null.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        /// <summary>The installed package, from the app's manifest.</summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => Read(Layouts.Manifest());

        /// <summary>The package inside an archive, read from its AndroidManifest.xml entry; null when it has none.</summary>
        public PackageInfo GetPackageArchiveInfo(string archiveFilePath, int flags)
        {
            try
            {
                using (var archive = ZipFile.OpenRead(archiveFilePath))
                using (var manifest = archive.GetEntry("AndroidManifest.xml").Open())
                    return Read(XDocument.Load(manifest));
            }
            catch (Exception)
            {
                return null;
            }
        }

        static PackageInfo Read(XDocument manifest) => new PackageInfo
        {
            PackageName = (string)manifest.Root.Attribute("package"),
            VersionName = (string)manifest.Root.Attribute(Layouts.android + "versionName"),
        };

        public bool CanRequestPackageInstalls() => Device.InstallsAllowed;
        public Permission CheckPermission(string permName, string pkgName) => Device.PermissionState(permName);
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();

        /// <summary>A resource's id by its name, as Android finds it (no file extension); 0 when there is none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage) => Layouts.Id(char.ToUpper(defType[0]) + defType.Substring(1), name);
    }
}

namespace Android.Locations
{
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

    public class Location : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras);
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        public bool IsProviderEnabled(string provider) => provider == GpsProvider ? Device.GpsOn : Device.NetworkOn;
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener) => Device.LocationListeners.Add(listener);
        public void RemoveUpdates(ILocationListener listener) => Device.LocationListeners.Remove(listener);
    }
}

namespace Android.Telephony
{
    public enum SimState { Unknown = 0, Absent = 1, Ready = 5 }
    public enum NetworkType { Unknown = 0, Lte = 13 }

    public class TelephonyManager : Java.Lang.Object
    {
        public int PhoneCount => 1;
        public SimState SimState => Device.SimPresent ? SimState.Ready : SimState.Absent;
        public NetworkType NetworkType => Device.MobileNetwork ? NetworkType.Lte : NetworkType.Unknown;
    }

    public class SmsManager : Java.Lang.Object
    {
        public static SmsManager Default { get; } = new SmsManager();

        /// <summary>
        /// Only writes a line. The sent and delivery intents are not fired, unlike Android, which
        /// fires them when given.
        /// </summary>
        public void SendTextMessage(string destinationAddress, string scAddress, string text, PendingIntent sentIntent, PendingIntent deliveryIntent) =>
            Device.Line("SMS to " + destinationAddress + ": " + text);
    }
}

namespace Android.Util
{
    /// <summary>Android's patterns for e-mail addresses and phone numbers.</summary>
    public static class Patterns
    {
        public static readonly Java.Util.Regex.Pattern EmailAddress = new Java.Util.Regex.Pattern(
            "[a-zA-Z0-9\\+\\._%\\-]{1,256}@[a-zA-Z0-9][a-zA-Z0-9\\-]{0,64}(\\.[a-zA-Z0-9][a-zA-Z0-9\\-]{0,25})+");
        public static readonly Java.Util.Regex.Pattern Phone = new Java.Util.Regex.Pattern(
            "(\\+[0-9]+[\\- \\.]*)?(\\([0-9]+\\)[\\- \\.]*)?([0-9][0-9\\- \\.]+[0-9])");
    }
}

namespace Java.Util.Regex
{
    public class Pattern : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Regex regex;
        /// <summary>
        /// Wrapping the pattern in ^(?:...)$ makes Matches test the whole input, as Java's
        /// matches() does. .NET's $ also lets one trailing newline through, which Java's
        /// whole-input match does not.
        /// </summary>
        internal Pattern(string pattern) { regex = new System.Text.RegularExpressions.Regex("^(?:" + pattern + ")$"); }
        public Matcher Matcher(string input) => new Matcher(regex.IsMatch(input));
    }

    public class Matcher : Java.Lang.Object
    {
        readonly bool matches;
        internal Matcher(bool matches) { this.matches = matches; }
        public bool Matches() => matches;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";
        public File(string path) { AbsolutePath = path; }

        public string AbsolutePath { get; }

        public bool CreateNewFile()
        {
            if (System.IO.File.Exists(AbsolutePath)) return false;
            System.IO.File.WriteAllBytes(AbsolutePath, new byte[0]);
            return true;
        }

        public override string ToString() => AbsolutePath;
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => Device.PermissionState(permission);
    }

    public static class FileProvider
    {
        /// <summary>A content: address for a file under one of the external-storage paths that the manifest's provider
        /// of this authority names in its FILE_PROVIDER_PATHS resource: the path's name, then the rest of the file's path.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            XNamespace android = Layouts.android;
            // Compares the whole authorities attribute to the authority, so a provider naming
            // several authorities separated by semicolons is not found and First throws. Below,
            // only external-path roots are read, where Android splits the list and also honours
            // files-path, cache-path and its other roots.
            var provider = Layouts.Manifest().Descendants("provider").First(p => (string)p.Attribute(android + "authorities") == authority);
            var resource = (string)provider.Elements("meta-data").First(m => (string)m.Attribute(android + "name") == "android.support.FILE_PROVIDER_PATHS").Attribute(android + "resource");
            foreach (var root in Layouts.XmlResource(resource).Root.Elements("external-path"))
            {
                string folder = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, (string)root.Attribute("path")).TrimEnd('/') + "/";
                // The prefix test uses the path as given and the rest of the path goes into the
                // address as is, whereas Android canonicalizes the file and encodes the path.
                if (file.AbsolutePath.StartsWith(folder))
                    return Android.Net.Uri.Parse("content://" + authority + "/" + (string)root.Attribute("name") + "/" + file.AbsolutePath.Substring(folder.Length));
            }
            throw new ArgumentException("Failed to find configured root that contains " + file.AbsolutePath);
        }
    }
}

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => Device.RequestPermissions(activity, permissions, requestCode);
    }
}
