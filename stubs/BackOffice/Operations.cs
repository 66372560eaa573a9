// The back office stand-in's answers: one method for each operation of WeldaVo.Lanvelio.Service, computed
// from the records and from what earlier calls changed (kept in memory while the program runs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WeldaVo.Lanvelio;

namespace BackOffice
{
    public class Operations
    {
        /// <summary>The records as the calls so far left them.</summary>
        public readonly Records Data;
        readonly Action<string> log;
        readonly HashSet<string> commits = new HashSet<string>();
        public readonly List<VanLogikVanCheckItem> VanChecks = new List<VanLogikVanCheckItem>();
        public readonly List<SubmitVehicleCheckRequest> VehicleChecks = new List<SubmitVehicleCheckRequest>();

        public Operations(Records data, Action<string> log)
        {
            Data = data;
            this.log = log;
        }

        #region CoreFunctions
        public byte[] CoreFunctionGetCompanyLogo() => Data.Logo;

        public object[] CoreFunctionGetGoogleMapImageUri(string destination, double lng, double lat) => new object[]
        {
            "https://maps.googleapis.com/maps/api/staticmap?size=600x400&markers=" + lat.ToString(CultureInfo.InvariantCulture) + "," + lng.ToString(CultureInfo.InvariantCulture)
                + "&markers=" + Uri.EscapeDataString(destination ?? ""), 1
        };
        #endregion

        #region TicketSales
        public TicketSalesAccountItem[] TicketSalesGetAccounts() => Data.Accounts;
        public TicketSalesProductItem[] TicketSalesGetProducts() => Data.Products;
        public TicketSalesProductGroupItem[] TicketSalesGetProductGroups() => Data.ProductGroups;
        public TicketSalesStockItem[] TicketSalesGetAvailableStocks() => Data.Stocks;

        IEnumerable<TicketSalesOrderLineItem> AllLines => Data.Orders.SelectMany(o => o.Lines ?? new TicketSalesOrderLineItem[0]);

        public TicketSalesOrderLineItem[] TicketSalesRefreshLines(TicketSalesOrderLineItem[] Lines) =>
            Lines.Select(l => AllLines.FirstOrDefault(s => s.LineID == l.LineID)).Where(l => l != null).ToArray();

        public TicketSalesOrderItem TicketSalesRefreshOrder(TicketSalesOrderItem Order) =>
            Data.Orders.FirstOrDefault(o => o.OrderID == Order.OrderID);

        public void TicketSalesCancelOrder(TicketSalesOrderItem Order)
        {
            var order = Data.Orders.First(o => o.OrderID == Order.OrderID);
            order.Cancelled = true;
            foreach (var line in order.Lines ?? new TicketSalesOrderLineItem[0]) line.Cancelled = true;
        }

        public void TicketSalesCancelOrderLine(TicketSalesOrderLineItem Line) =>
            AllLines.First(l => l.LineID == Line.LineID).Cancelled = true;

        public TicketSalesOrderItem[] GetOrders(DateTime focusDate) =>
            Data.Orders.Where(o => o.OrderDate.Date == focusDate.Date).ToArray();
        #endregion

        #region Routes and drivers
        /// <summary>A route's driver is AssignedDriverID when above 0, else DriverID, as the route list reads it.</summary>
        static int DriverOf(VanLogikRouteItem route) => !route.IsAssigned ? 0 : route.AssignedDriverID > 0 ? route.AssignedDriverID : route.DriverID;

        VanLogikDriverItem Driver(int id) => Data.Drivers.FirstOrDefault(d => d.DriverMN == id);

        IEnumerable<Route> RoutesOn(string date) => Data.Routes.Where(r => r.Date == date);

        public VanLogikDriverItem[] VanLogikGetDrivers() => Data.Drivers;
        public VanLogikVanItem[] VanLogikGetVans() => Data.Vans;

        public VanLogikRouteItem[] VanLogikGetAllRoutesToDeliver(string deliveryDate) => RoutesOn(deliveryDate).Select(r => r.Item).ToArray();

        public VanLogikRouteItem[] VanLogikGetRoutes(int Driver, string deliveryDate) =>
            RoutesOn(deliveryDate).Where(r => DriverOf(r.Item) == Driver).Select(r => r.Item).ToArray();

        public bool VanLogikUpdateRouteDetails(VanLogikRouteItem route, DateTime deliveryDate)
        {
            var stored = RoutesOn(deliveryDate.ToString("yyyy-MM-dd")).FirstOrDefault(r => r.Item.DAMN == route.DAMN)?.Item;
            if (stored == null) return false;
            stored.IsAssigned = route.IsAssigned;
            stored.DriverID = route.DriverID;
            stored.AssignedDriverID = DriverOf(route);
            var driver = Driver(stored.AssignedDriverID);
            stored.AssignedDriverName = driver == null ? "" : driver.FirstName + " " + driver.SurName;
            stored.InSync = true;
            return true;
        }

        public VanLogikDriverItem[] VanLogikGetAssignedDriverToRoute(int deliveryAreaCode, string deliveryDate)
        {
            var route = RoutesOn(deliveryDate).FirstOrDefault(r => r.Item.DAMN == deliveryAreaCode);
            var driver = route == null ? null : Driver(DriverOf(route.Item));
            return driver == null ? new VanLogikDriverItem[0] : new[] { driver };
        }

        public bool VanLogikUpdateRouteCommitStatus(int DriverID, string deliveryDate)
        {
            commits.Add(DriverID + " " + deliveryDate);
            return true;
        }

        public bool VanLogikGetDriverToRouteAssignedStatus(int DriverID, string deliveryDate) => commits.Contains(DriverID + " " + deliveryDate);

        public bool VanLogikIsAllordersMarkedForDelivery(int DriverID, string deliveryDate)
        {
            var mine = RoutesOn(deliveryDate).Where(r => DriverOf(r.Item) == DriverID).ToList();
            return mine.Count > 0 && mine.All(r => r.OrdersMarkedForDelivery);
        }

        public bool UpdateDriverAppVersion(int UserID, bool appversionChange, string Appversion)
        {
            var driver = Driver(UserID);
            if (driver == null) return false;
            driver.AppVersion = Appversion;
            return true;
        }

        public string VanLogikGetNewVersion() => Data.PublishedVersion;
        #endregion

        #region Drops and messages
        IEnumerable<VanLogikDropItem> AllDrops => Data.Routes.SelectMany(r => r.Drops);

        public VanLogikDropItem[] VanLogikGetDropsOnRoute(int RouteID, string deliveryDate) =>
            Ready(RoutesOn(deliveryDate).Where(r => r.Item.DAMN == RouteID).SelectMany(r => r.Drops));

        public VanLogikDropItem[] VanLogikGetDrops(int Driver) =>
            Ready(Data.Routes.Where(r => DriverOf(r.Item) == Driver).SelectMany(r => r.Drops));

        /// <summary>Arrays that the app walks come back empty and text that it trims comes back empty, never nil.</summary>
        static VanLogikDropItem[] Ready(IEnumerable<VanLogikDropItem> drops)
        {
            var list = drops.ToArray();
            foreach (var drop in list)
            {
                drop.Messages = drop.Messages ?? new VanLogikMessageItem[0];
                drop.OrderLines = drop.OrderLines ?? new VanLogikDropItemLine[0];
                drop.EntranceImages = drop.EntranceImages ?? new VanLogikDropItemLineImage[0];
                foreach (var line in drop.OrderLines)
                {
                    line.RejectedImages = line.RejectedImages ?? new VanLogikDropItemLineImage[0];
                    Blank(line);
                }
                Blank(drop);
            }
            return list;
        }

        static void Blank(object item)
        {
            foreach (var property in item.GetType().GetProperties().Where(p => p.PropertyType == typeof(string)))
                if (property.GetValue(item) == null) property.SetValue(item, "");
        }

        public bool VanLogikUpdateDeliveryStatus(VanLogikDropItem drop)
        {
            var stored = AllDrops.FirstOrDefault(d => d.ORMN == drop.ORMN);
            if (stored == null) return false;
            stored.DeliveryStatus = drop.DeliveryStatus;
            stored.DeliveryAcceptedBy = drop.DeliveryAcceptedBy;
            stored.SignImage = drop.SignImage;
            stored.ProofImage = drop.ProofImage;
            stored.EntranceImages = drop.EntranceImages;
            stored.FailedReason = drop.FailedReason;
            stored.FailedNotes = drop.FailedNotes;
            stored.FailedTime = drop.FailedTime;
            stored.SLDriverNote = drop.SLDriverNote;
            foreach (var line in drop.OrderLines ?? new VanLogikDropItemLine[0])
            {
                var storedLine = stored.OrderLines.FirstOrDefault(l => l.ODMN == line.ODMN);
                if (storedLine == null) continue;
                storedLine.Qty = line.Qty;
                storedLine.Rejected = line.Rejected;
                storedLine.RejectedQty = line.RejectedQty;
                storedLine.RejectedReason = line.RejectedReason;
                storedLine.RejectedImages = line.RejectedImages;
            }
            return true;
        }

        public bool VanLogikUpdateDeliveryStatusOnly(VanLogikDropItem drop)
        {
            var stored = AllDrops.FirstOrDefault(d => d.ORMN == drop.ORMN);
            if (stored == null) return false;
            stored.DeliveryStatus = drop.DeliveryStatus;
            return true;
        }

        public bool VanLogikSendMessage(VanLogikMessageItem message)
        {
            var drop = AllDrops.FirstOrDefault(d => d.ORMN == message.OMORMN);
            if (drop == null) return false;
            var all = AllDrops.SelectMany(d => d.Messages ?? new VanLogikMessageItem[0]).ToList();
            message.OMMN = all.Count == 0 ? 1 : all.Max(m => m.OMMN) + 1;
            drop.Messages = (drop.Messages ?? new VanLogikMessageItem[0]).Concat(new[] { message }).ToArray();
            return true;
        }

        public VanLogikMessageItem[] GetNewMessages(DateTime dtMaxDate, int ORMN) =>
            AllDrops.Where(d => d.ORMN == ORMN).SelectMany(d => d.Messages ?? new VanLogikMessageItem[0])
                .Where(m => m.OMMessageTime >= dtMaxDate).ToArray();
        #endregion

        #region Vehicle checks
        public VanLogikVehicleCheckList[] GetVanLogikVehicleCheckList(int vehicleCheckInType, int vehicleType) =>
            Data.VehicleChecks.Where(c => c.CheckInType == vehicleCheckInType && c.Van == vehicleType).SelectMany(c => c.Checks).ToArray();

        public void SubmitVanCheck(VanLogikVanCheckItem check) => VanChecks.Add(check);

        public bool InsertVehicleCheckDetails(SubmitVehicleCheckRequest submitVehicleCheckRequest)
        {
            VehicleChecks.Add(submitVehicleCheckRequest);
            return true;
        }
        #endregion

        #region E-mail
        public VanLogikEmailSettings GetOutForDeliverySetting() => Data.OutForDeliverySetting;
        public int GetOutForDeliveryType() => Data.OutForDeliveryType;

        public bool VanLogikSendMail(string strTo, string strCC, string strSubject, string strAttachment, string strEmailBody)
        {
            log("outbox: to " + strTo + (string.IsNullOrEmpty(strCC) ? "" : " cc " + strCC) + " | " + strSubject + " | " + strEmailBody);
            return true;
        }

        public bool SendOutForDeliveryEmail(EmailMessageDetails emailMessageDetails)
        {
            log("outbox: to " + emailMessageDetails.ReceipentEmailAddress + " | Out for delivery | Hi " + emailMessageDetails.ReceipentName
                + ", your drop is out for delivery and will be delivered in approximately " + emailMessageDetails.ETA + ".");
            return true;
        }
        #endregion
    }
}
