/*
 * Fetches the company logo bytes and the map image data from the backend, opening a fresh service
 * proxy through GetBackend for each call and disposing it once the result is returned.
 */
using WeldaVo.Lanvelio;

namespace WeldaVo.DataAquisition
{
    public class CoreFunctions
    {
        public static byte[] GetCompanyLogo()
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                return backend.CoreFunctionGetCompanyLogo();
            }
        }

        public static object[] GetGoogleMapImageUri(string destination, double lng, double lat)
        {
            using (Service backend = baseDataAquisition.GetBackend())
            {
                return backend.CoreFunctionGetGoogleMapImageUri(destination, lng, true, lat, true);
            }
        }
    }
}
