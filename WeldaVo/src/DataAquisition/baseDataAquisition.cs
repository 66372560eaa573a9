/*
 * Builds the backend service proxy and the published APK folder URL from the shared
 * StaticVariables settings, choosing the scheme from IsHttps and appending fixed paths to hostIP.
 */
using WeldaVo.Lanvelio;

namespace WeldaVo.DataAquisition
{
    public class baseDataAquisition
    {
        public static Service GetBackend()
        {
            string httpString = string.Empty;

            if (StaticVariables.IsHttps)
            {
                httpString = "https://";
            }
            else
            {
                httpString = "http://";
            }

            Service backend = new Service() { Timeout = 120000 };
            backend.Url = httpString + StaticVariables.hostIP + "/AndroidServices/Service.svc";
            return backend;
        }

        public static string GetPublishedAPKDownloadPath()
        {
            string httpString = string.Empty;

            if (StaticVariables.IsHttps)
            {
                httpString = "https://";
            }
            else
            {
                httpString = "http://";
            }

            string APKPath = httpString + StaticVariables.hostIP + "/AndroidServices/PublishedAPK/";
            return APKPath;
        }
    }
}
