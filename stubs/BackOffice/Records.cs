// The back office stand-in's records, read from its data file (the plainest XML of the Lanvelio types).
using System.IO;
using System.Xml.Serialization;
using WeldaVo.Lanvelio;

namespace BackOffice
{
    [XmlRoot("BackOffice", Namespace = Records.VanLogik)]
    public class Records
    {
        public const string VanLogik = "http://schemas.datacontract.org/2004/07/LanvelioServices.Model.VanLogik";

        public VanLogikDriverItem[] Drivers = new VanLogikDriverItem[0];
        public VanLogikVanItem[] Vans = new VanLogikVanItem[0];
        public Route[] Routes = new Route[0];
        public CheckList[] VehicleChecks = new CheckList[0];
        public VanLogikEmailSettings OutForDeliverySetting;
        public int OutForDeliveryType;
        public string PublishedVersion = "";
        [XmlElement(DataType = "base64Binary")]
        public byte[] Logo;
        public TicketSalesAccountItem[] Accounts = new TicketSalesAccountItem[0];
        public TicketSalesProductItem[] Products = new TicketSalesProductItem[0];
        public TicketSalesProductGroupItem[] ProductGroups = new TicketSalesProductGroupItem[0];
        public TicketSalesStockItem[] Stocks = new TicketSalesStockItem[0];
        public TicketSalesOrderItem[] Orders = new TicketSalesOrderItem[0];

        public static Records Load(string file)
        {
            using (var reader = File.OpenRead(file))
                return (Records)new XmlSerializer(typeof(Records)).Deserialize(reader);
        }
    }

    /// <summary>A route on one delivery date, with its drops.</summary>
    public class Route
    {
        [XmlAttribute] public string Date;
        /// <summary>Whether the orders of this route are all marked for delivery.</summary>
        [XmlAttribute] public bool OrdersMarkedForDelivery;
        public VanLogikRouteItem Item;
        public VanLogikDropItem[] Drops = new VanLogikDropItem[0];
    }

    /// <summary>The vehicle checks of one check-in type for one van.</summary>
    public class CheckList
    {
        [XmlAttribute] public int CheckInType;
        [XmlAttribute] public int Van;
        public VanLogikVehicleCheckList[] Checks = new VanLogikVehicleCheckList[0];
    }
}
