// The device stand-in's own state: its data folder (preferences, external storage) and the installed package.
namespace Android
{
    public static partial class Device
    {
        public static string DataFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "device");
        public static string PackageName = "VanLogik_POD.VanLogik_POD";
    }
}
