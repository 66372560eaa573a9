using Android.Util;
using WeldaVo.Lanvelio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
namespace WeldaVo.DataAquisition
{
    /// <summary>
    /// Static wrappers over the back-office SOAP service; each call opens its own client from
    /// GetBackend and disposes it when the call returns.
    /// </summary>
    public class VanLogik : baseDataAquisition
    {
        public static VanLogikDropItem[] GetDrops(int Driver)
        {
            using (Service frsbckend = GetBackend())
                return frsbckend.VanLogikGetDrops(Driver);
        }
        public static VanLogikDropItem[] GetDropsOnRoute(int RouteID, DateTime deliveryDate)
        {
            // Dates go to the service as "yyyy-MM-dd" text, so 5 March 2024 is sent as
            // "2024-03-05" and any time of day is dropped.
            string strDeliveryDate = deliveryDate.ToString("yyyy-MM-dd");
            using (Service frsbckend = GetBackend())
                return frsbckend.VanLogikGetDropsOnRoute(RouteID, strDeliveryDate);
        }
        public static Boolean UpdateDeliveryStatus(VanLogikDropItem drop)
        {
            // The SOAP proxy returns the result plus a second out flag; only the result is passed
            // back to the caller.
            bool retValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.VanLogikUpdateDeliveryStatus(drop, out retValue, out OutParm);
            return retValue;
        }
        public static Boolean UpdateDeliveryStatusOnly(VanLogikDropItem drop)
        {
            bool retValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.VanLogikUpdateDeliveryStatusOnly(drop, out retValue, out OutParm);
            return retValue;
        }
        public static Boolean SendMessage(VanLogikMessageItem message)
        {
            bool retValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.VanLogikSendMessage(message, out retValue, out OutParm);
            return retValue;
        }
        public static VanLogikMessageItem[] GetNewMessages(VanLogikMessageItem[] OldMessages,int ORMN)
        {
            // Starts twenty years back so that with no old messages the service is asked for
            // everything newer than that floor.
            DateTime dtMaxDate = DateTime.Now.AddYears(-20);
            // Finds the newest timestamp already held, so only later messages are requested.
            foreach (VanLogikMessageItem oldmsg in OldMessages)
            {
                if (oldmsg.OMMessageTime > dtMaxDate)
                    dtMaxDate = oldmsg.OMMessageTime;
            }
            VanLogikMessageItem[] newmessages = new VanLogikMessageItem[0];
            // Any service failure is swallowed and leaves newmessages empty, so the caller just
            // gets the old messages back.
            try
            {
                using (Service frsbckend = GetBackend())
                    newmessages = frsbckend.GetNewMessages(dtMaxDate, true, ORMN, true);
            }
            catch { }
            // Old messages always come first and in their original order; new ones are appended
            // after them.
            List<VanLogikMessageItem> returnList = new List<VanLogikMessageItem>();
            List<int> ommnlist = new List<int>();
            foreach (VanLogikMessageItem msg in OldMessages)
            {
                returnList.Add(msg);
                ommnlist.Add(msg.OMMN);
            }
            foreach (VanLogikMessageItem msg in newmessages)
            {
                // Drops any message whose OMMN is already held, since the service may send back
                // one stamped at exactly the newest time.
                if (!ommnlist.Contains(msg.OMMN))
                {
                    returnList.Add(msg);
                }
            }
            return returnList.ToArray();
        }

        public static VanLogikVanItem[] GetVans()
        {
            using (Service frsbckend = GetBackend())
                return frsbckend.VanLogikGetVans();
        }
        public static void SubmitVehicleCheck(VanLogikVanCheckItem check)
        {
            using (Service frsbckend = GetBackend())
                frsbckend.SubmitVanCheck(check);
        }
        public static VanLogikRouteItem[] GetRoutes(Int32 Driver, DateTime deliveryDate)
        {
            string strDeliveryDate = deliveryDate.ToString("yyyy-MM-dd");
            using (Service frsbckend = GetBackend())
                return frsbckend.VanLogikGetRoutes(Driver, strDeliveryDate);
        }
        public static VanLogikRouteItem[] GetAllRoutesToDeliver(DateTime deliveryDate)
        {
            string strDeliveryDate = deliveryDate.ToString("yyyy-MM-dd");
            using (Service frsbckend = GetBackend())
                return frsbckend.VanLogikGetAllRoutesToDeliver(strDeliveryDate);
        }
        public static VanLogikDriverItem[] GetDrivers()
        {
            using (Service frsbckend = GetBackend())
                return frsbckend.VanLogikGetDrivers();
        }
        /// <summary>
        /// Unlike the other date calls, the delivery date is passed as a DateTime rather than
        /// formatted text.
        /// </summary>
        public static Boolean UpdateRouteDetails(VanLogikRouteItem route, DateTime deliveryDate)
        {
            bool retValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.VanLogikUpdateRouteDetails(route, deliveryDate, out retValue, out OutParm);
            return retValue;
        }

        public static VanLogikDriverItem[] GetAssignedDriverToRoute(int deliveryAreaCode, DateTime deliveryDate)
        {
            string strdeliverydate = deliveryDate.ToString("yyyy-MM-dd");
            using (Service frsbckend = GetBackend())
                return frsbckend.VanLogikGetAssignedDriverToRoute(deliveryAreaCode, strdeliverydate);
        }
        public static Boolean GetDriverToRouteAssignedStatus(int DriverID, DateTime deliveryDate)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.VanLogikGetDriverToRouteAssignedStatus(DriverID, deliveryDate.ToString("yyyy-MM-dd"), out blnReturnValue, out OutParm);
            return blnReturnValue;
        }

        public static Boolean UpdateRouteCommitStatus(int DriverID, DateTime deliveryDate)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.VanLogikUpdateRouteCommitStatus(DriverID, deliveryDate.ToString("yyyy-MM-dd"), out blnReturnValue, out OutParm);
            return blnReturnValue;
        }
        public static Boolean SendMail(string strTo, string strCC, string strSubject, string strAttachment, string strEmailBody)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.VanLogikSendMail(strTo, strCC, strSubject, strAttachment, strEmailBody, out blnReturnValue, out OutParm);
            return blnReturnValue;
        }
        public static Boolean IsAllordersMarkedForDelivery(int DriverID, System.DateTime deliveryDate)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.VanLogikIsAllordersMarkedForDelivery(DriverID, deliveryDate.ToString("yyyy-MM-dd"), out blnReturnValue, out OutParm);
            return blnReturnValue;
        }

        public static VanLogikVehicleCheckList[] GetVanLogikVehicleCheckList(int vehicleCheckInType, int vehicleType)
        {
            using (Service frsbckend = GetBackend())
                return frsbckend.GetVanLogikVehicleCheckList(vehicleCheckInType, vehicleType);
        }
        public static Boolean InsertVehicleCheckDetails(SubmitVehicleCheckRequest submitVehicleCheckRequest)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.InsertVehicleCheckDetails(submitVehicleCheckRequest, out blnReturnValue, out OutParm);
            return blnReturnValue;
        }
        public static Boolean SendOutForDeliveryEmail(EmailMessageDetails emailMessageDetails)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service frsbckend = GetBackend())
                frsbckend.SendOutForDeliveryEmail(emailMessageDetails, out blnReturnValue, out OutParm);
            return blnReturnValue;
        }
        public static Int32 GetOutForDeliveryType()
        {
            // The result is read inside the using block, before the client is disposed.
            using (Service frsbckend = GetBackend()) {
                int result;
                bool OutParm;
                frsbckend.GetOutForDeliveryType(out result, out OutParm);
                return result;
            }
        }
        public static VanLogikEmailSettings GetOutForDeliverySetting()
        {
            using (Service frsbckend = GetBackend())
                return frsbckend.GetOutForDeliverySetting();
        }
        public static void UpdateDriverAppversion(int UserID, string Appversion)
        {
            // Always reports the version as changed; the service's result flags are ignored and
            // nothing is returned.
            bool appversionChange = true;
            using (Service frsbckend = GetBackend())
            {
                bool returnValue;
                bool OutParm;
                frsbckend.UpdateDriverAppVersion(UserID, appversionChange, Appversion, out returnValue, out OutParm);
            }
        }
        public static String GetNewVersion()
        {
            using (Service frsbckend = GetBackend())
                return frsbckend.VanLogikGetNewVersion();
        }
    }
}
