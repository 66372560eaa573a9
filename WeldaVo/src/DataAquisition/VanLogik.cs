/*
 * Static wrappers over a backend web service for delivery work: fetching drops, routes, vans,
 * drivers and messages, and sending status updates, vehicle checks and emails. Every method gets
 * its own Service from GetBackend inside a using block, makes one call and lets the block dispose
 * it, so no state is shared between calls and they can be made in any order. Dates go out as
 * yyyy-MM-dd strings, except in UpdateRouteDetails, which passes the DateTime itself. Calls that
 * answer through out parameters return only the first out value and drop the second.
 */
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
    public class VanLogik : baseDataAquisition
    {
        public static VanLogikDropItem[] GetDrops(int Driver)
        {
            // Returning from inside the using block still disposes the backend once the array has
            // been read.
            using (Service backend = GetBackend())
                return backend.VanLogikGetDrops(Driver);
        }
        public static VanLogikDropItem[] GetDropsOnRoute(int RouteID, DateTime deliveryDate)
        {
            // The backend takes the date as text, so any time of day in deliveryDate is dropped
            // before sending.
            string strDeliveryDate = deliveryDate.ToString("yyyy-MM-dd");
            using (Service backend = GetBackend())
                return backend.VanLogikGetDropsOnRoute(RouteID, strDeliveryDate);
        }
        public static Boolean UpdateDeliveryStatus(VanLogikDropItem drop)
        {
            bool retValue;
            // OutParm is needed only to fill the call's second out parameter and is never read,
            // and the same holds for every OutParm below.
            bool OutParm;
            using (Service backend = GetBackend())
                backend.VanLogikUpdateDeliveryStatus(drop, out retValue, out OutParm);
            return retValue;
        }
        public static Boolean UpdateDeliveryStatusOnly(VanLogikDropItem drop)
        {
            bool retValue;
            bool OutParm;
            using (Service backend = GetBackend())
                backend.VanLogikUpdateDeliveryStatusOnly(drop, out retValue, out OutParm);
            return retValue;
        }
        public static Boolean SendMessage(VanLogikMessageItem message)
        {
            bool retValue;
            bool OutParm;
            using (Service backend = GetBackend())
                backend.VanLogikSendMessage(message, out retValue, out OutParm);
            return retValue;
        }
        /// <summary>
        /// Merges the messages already held with those the backend reports since the newest one
        /// held.
        /// </summary>
        public static VanLogikMessageItem[] GetNewMessages(VanLogikMessageItem[] OldMessages,int ORMN)
        {
            // Starts twenty years back, so with no old messages the request reaches far into the
            // past; otherwise the loop raises it to the newest OMMessageTime, so old messages at
            // 09:00 and 10:30 give 10:30.
            DateTime dtMaxDate = DateTime.Now.AddYears(-20);
            foreach (VanLogikMessageItem oldmsg in OldMessages)
            {
                if (oldmsg.OMMessageTime > dtMaxDate)
                    dtMaxDate = oldmsg.OMMessageTime;
            }
            // Stays empty if the backend call throws, because the catch below swallows the error,
            // and the method then returns the old messages unchanged.
            VanLogikMessageItem[] newmessages = new VanLogikMessageItem[0];
            try
            {
                using (Service backend = GetBackend())
                    newmessages = backend.GetNewMessages(dtMaxDate, true, ORMN, true);
            }
            catch { }
            // Old messages keep their order at the front, and a fetched message is appended only
            // if its OMMN is not among them, so a message fetched again is not doubled. Fetched
            // messages are not checked against each other, because ommnlist holds only the old
            // OMMN values.
            List<VanLogikMessageItem> returnList = new List<VanLogikMessageItem>();
            List<int> ommnlist = new List<int>();
            foreach (VanLogikMessageItem msg in OldMessages)
            {
                returnList.Add(msg);
                ommnlist.Add(msg.OMMN);
            }
            foreach (VanLogikMessageItem msg in newmessages)
            {
                if (!ommnlist.Contains(msg.OMMN))
                {
                    returnList.Add(msg);
                }
            }
            return returnList.ToArray();
        }

        public static VanLogikVanItem[] GetVans()
        {
            using (Service backend = GetBackend())
                return backend.VanLogikGetVans();
        }
        /// <summary>
        /// The call returns nothing, so the caller learns of no outcome unless it throws.
        /// </summary>
        public static void SubmitVehicleCheck(VanLogikVanCheckItem check)
        {
            using (Service backend = GetBackend())
                backend.SubmitVanCheck(check);
        }
        public static VanLogikRouteItem[] GetRoutes(Int32 Driver, DateTime deliveryDate)
        {
            string strDeliveryDate = deliveryDate.ToString("yyyy-MM-dd");
            using (Service backend = GetBackend())
                return backend.VanLogikGetRoutes(Driver, strDeliveryDate);
        }
        public static VanLogikRouteItem[] GetAllRoutesToDeliver(DateTime deliveryDate)
        {
            string strDeliveryDate = deliveryDate.ToString("yyyy-MM-dd");
            using (Service backend = GetBackend())
                return backend.VanLogikGetAllRoutesToDeliver(strDeliveryDate);
        }
        public static VanLogikDriverItem[] GetDrivers()
        {
            using (Service backend = GetBackend())
                return backend.VanLogikGetDrivers();
        }
        public static Boolean UpdateRouteDetails(VanLogikRouteItem route, DateTime deliveryDate)
        {
            bool retValue;
            bool OutParm;
            using (Service backend = GetBackend())
                backend.VanLogikUpdateRouteDetails(route, deliveryDate, out retValue, out OutParm);
            return retValue;
        }

        public static VanLogikDriverItem[] GetAssignedDriverToRoute(int deliveryAreaCode, DateTime deliveryDate)
        {
            string strdeliverydate = deliveryDate.ToString("yyyy-MM-dd");
            using (Service backend = GetBackend())
                return backend.VanLogikGetAssignedDriverToRoute(deliveryAreaCode, strdeliverydate);
        }
        public static Boolean GetDriverToRouteAssignedStatus(int DriverID, DateTime deliveryDate)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service backend = GetBackend())
                backend.VanLogikGetDriverToRouteAssignedStatus(DriverID, deliveryDate.ToString("yyyy-MM-dd"), out blnReturnValue, out OutParm);
            return blnReturnValue;
        }

        public static Boolean UpdateRouteCommitStatus(int DriverID, DateTime deliveryDate)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service backend = GetBackend())
                backend.VanLogikUpdateRouteCommitStatus(DriverID, deliveryDate.ToString("yyyy-MM-dd"), out blnReturnValue, out OutParm);
            return blnReturnValue;
        }
        /// <summary>
        /// strAttachment is passed as a plain string, and what it must hold is left to the backend.
        /// </summary>
        public static Boolean SendMail(string strTo, string strCC, string strSubject, string strAttachment, string strEmailBody)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service backend = GetBackend())
                backend.VanLogikSendMail(strTo, strCC, strSubject, strAttachment, strEmailBody, out blnReturnValue, out OutParm);
            return blnReturnValue;
        }
        public static Boolean IsAllordersMarkedForDelivery(int DriverID, System.DateTime deliveryDate)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service backend = GetBackend())
                backend.VanLogikIsAllordersMarkedForDelivery(DriverID, deliveryDate.ToString("yyyy-MM-dd"), out blnReturnValue, out OutParm);
            return blnReturnValue;
        }

        public static VanLogikVehicleCheckList[] GetVanLogikVehicleCheckList(int vehicleCheckInType, int vehicleType)
        {
            using (Service backend = GetBackend())
                return backend.GetVanLogikVehicleCheckList(vehicleCheckInType, vehicleType);
        }
        public static Boolean InsertVehicleCheckDetails(SubmitVehicleCheckRequest submitVehicleCheckRequest)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service backend = GetBackend())
                backend.InsertVehicleCheckDetails(submitVehicleCheckRequest, out blnReturnValue, out OutParm);
            return blnReturnValue;
        }
        public static Boolean SendOutForDeliveryEmail(EmailMessageDetails emailMessageDetails)
        {
            bool blnReturnValue;
            bool OutParm;
            using (Service backend = GetBackend())
                backend.SendOutForDeliveryEmail(emailMessageDetails, out blnReturnValue, out OutParm);
            return blnReturnValue;
        }
        public static Int32 GetOutForDeliveryType()
        {
            using (Service backend = GetBackend()) {
                // The locals sit inside the using block, and result is returned as the call set
                // it, before the block disposes the backend.
                int result;
                bool OutParm;
                backend.GetOutForDeliveryType(out result, out OutParm);
                return result;
            }
        }
        public static VanLogikEmailSettings GetOutForDeliverySetting()
        {
            using (Service backend = GetBackend())
                return backend.GetOutForDeliverySetting();
        }
        public static void UpdateDriverAppversion(int UserID, string Appversion)
        {
            // appversionChange is always true, so every call reports the version as changed. The
            // call's returnValue is discarded, and the method gives the caller no result.
            bool appversionChange = true;
            using (Service backend = GetBackend())
            {
                bool returnValue;
                bool OutParm;
                backend.UpdateDriverAppVersion(UserID, appversionChange, Appversion, out returnValue, out OutParm);
            }
        }
        public static String GetNewVersion()
        {
            using (Service backend = GetBackend())
                return backend.VanLogikGetNewVersion();
        }
    }
}
