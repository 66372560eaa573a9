/*
 * Calls the static back-office clients directly against a TestBackOffice whose lifetime each using
 * block bounds. One test covers drops, vehicle checks, mail and the out-for-delivery type. Another
 * merges held order messages with new ones, including what comes back once the back office is
 * disposed. The rest cover the ticket-sales catalogues, orders and cancellation, and the company
 * logo and map image address.
 */
using System;
using System.Linq;
using WeldaVo;
using WeldaVo.DataAquisition;
using WeldaVo.Lanvelio;
using Xunit;

namespace Tests
{
    public class VanLogikCallsTests
    {
        [Fact]
        public void DropsSubmittedCheckMailAndOutForDeliveryType()
        {
            using (var backOffice = new TestBackOffice())
            {
                // Drops are fetched per driver: driver 2 gets the single drop 201 and driver 1
                // gets none.
                Assert.Equal(new[] { 201 }, VanLogik.GetDrops(2).Select(d => d.ORMN));
                Assert.Empty(VanLogik.GetDrops(1));

                // The check is read back from the server's stored list to show the fields,
                // signature bytes included, arrive as sent.
                VanLogik.SubmitVehicleCheck(new VanLogikVanCheckItem { VCVSMN = 1, VCDriverMN = 2, VCOil = 2, DriverSignature = new byte[] { 1, 2 } });
                var check = backOffice.Server.Operations.VanChecks.Single();
                Assert.Equal(2, check.VCOil);
                Assert.Equal(2, check.DriverSignature.Length);

                // The send returns true; the outbox log line carries the recipient, subject and
                // body, while the two empty arguments leave no trace in it.
                Assert.True(VanLogik.SendMail("a@b.example", "", "Order delivered", "", "Invoice INV-1"));
                Assert.Contains("outbox: to a@b.example | Order delivered | Invoice INV-1", backOffice.Log);

                Assert.Equal(2, VanLogik.GetOutForDeliveryType());
            }
        }

        [Fact]
        public void NewMessagesFollowTheOldOnesWithoutRepeats()
        {
            var held = new VanLogikMessageItem { OMMN = 1, OMMessage = "held", OMMessageTime = new DateTime(2026, 12, 1, 8, 0, 0), OMORMN = 101 };
            using (new TestBackOffice())
            {
                // Message 1 is held and the server adds message 2; the result keeps the held
                // instance itself in first place and does not repeat message 1.
                var merged = VanLogik.GetNewMessages(new[] { held }, 101);
                Assert.Equal(new[] { 1, 2 }, merged.Select(m => m.OMMN));
                Assert.Same(held, merged[0]);
            }

            // The back office is gone: the held messages come back as they were.
            Assert.Equal(new[] { held }, VanLogik.GetNewMessages(new[] { held }, 101));
        }
    }

    public class TicketSalesTests
    {
        [Fact]
        public void CataloguesOrdersRefreshAndCancel()
        {
            using (new TestBackOffice())
            {
                Assert.Equal(1, TicketSales.GetAccounts().Single().AccountID);
                Assert.Equal(501, TicketSales.GetProducts().Single().ProductID);
                Assert.Equal(5, TicketSales.GetProductGroups().Single().ProductGroupID);
                Assert.Equal(900, TicketSales.GetStockItems().Single().StockID);

                Assert.Empty(TicketSales.GetOrders(new DateTime(2026, 12, 16)));
                var order = TicketSales.GetOrders(new DateTime(2026, 12, 15)).Single();
                Assert.Equal(new[] { 71, 72 }, order.Lines.Select(l => l.LineID));

                TicketSales.CancelOrderLine(order.Lines[0]);
                Assert.Equal(new[] { true, false }, TicketSales.RefreshLines(order.Lines).Select(l => l.Cancelled));

                // Cancelling leaves the local order object unchanged; only the object RefreshOrder
                // returns shows the order and every line cancelled.
                TicketSales.CancelOrder(order);
                Assert.False(order.Cancelled);
                var refreshed = TicketSales.RefreshOrder(order);
                Assert.True(refreshed.Cancelled);
                Assert.All(refreshed.Lines, l => Assert.True(l.Cancelled));
            }
        }
    }

    public class CoreFunctionsTests
    {
        [Fact]
        public void CompanyLogoAndMapImageAddress()
        {
            using (new TestBackOffice())
            {
                byte[] logo = CoreFunctions.GetCompanyLogo();
                // Decoding the bytes into a bitmap proves the logo is a real image, not just a
                // non-empty array.
                Assert.NotNull(Android.Graphics.BitmapFactory.DecodeByteArray(logo, 0, logo.Length));

                // Longitude is passed before latitude, yet the address holds them as
                // latitude,longitude, and spaces in the street text are percent-encoded.
                object[] map = CoreFunctions.GetGoogleMapImageUri("1 High Street", -1.55, 53.8);
                Assert.Contains("53.8,-1.55", (string)map[0]);
                Assert.Contains("1%20High%20Street", (string)map[0]);
            }
        }
    }
}
