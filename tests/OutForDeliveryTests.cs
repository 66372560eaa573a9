/*
 * Covers the out-for-delivery message that gives a customer their drop's arrival time by text and
 * email. OnDropList signs in, waits for the email settings to appear in StaticVariables and lets a
 * test change them. It then opens the route and feeds a GPS fix and geocoded places near the
 * drops. Mailed polls the back office log, since mail is sent in the background. Tests press the
 * per-drop button or complete a delivery, then check the SMS in the device transcript and the
 * outbox and distance lookup in the log.
 */
using System;
using System.Threading;
using WeldaVo;
using Xunit;

namespace Tests
{
    public class OutForDeliveryTests
    {
        /// <summary>
        /// The time the test back office's distance lookup yields; the SMS and the email must both
        /// carry it word for word.
        /// </summary>
        const string Eta = "will be delivered in approximately 2 mins.";

        /// <summary>On the drop list of the route the driver took, with a location fix near the first drops.</summary>
        static Phone OnDropList(Action<WeldaVo.Lanvelio.VanLogikEmailSettings> setting = null)
        {
            var phone = new Phone();
            phone.SignIn();
            // Waits up to 250 × 20 ms, about five seconds, for the settings that sign-in loads;
            // the callback below needs that object and would throw on null.
            for (int i = 0; i < 250 && StaticVariables.OutForDeliverySetting == null; i++) Thread.Sleep(20);
            setting?.Invoke(StaticVariables.OutForDeliverySetting);
            // The route is picked by date and vehicle, started with a hold and OK, then opened;
            // the place commands give each address a location so distances from the GPS fix can be
            // worked out.
            phone.Do("tap button_mainmenu_selectdate", "date datePicker1 2026-12-15", "tap button_selectmachine_continue",
                "hold activity_ordroutelist_listview 0", "button OK", "item activity_ordroutelist_listview 0",
                "gps 53.80 -1.55", "place 53.79 -1.54 1 High Street, Leeds LS1 1AA", "place 53.81 -1.56 5 Mill Lane, Bradford BD1 3CC", "place 53.79 -1.56 22 Park Road, Leeds LS6 2BB");
            return phone;
        }

        static bool Mailed(Phone phone, string to)
        {
            // Polls up to 100 × 20 ms, about two seconds; the check is repeated after the loop so
            // a mail logged on the last wait still counts.
            for (int i = 0; i < 100 && !phone.BackOffice.Log.Contains("outbox: to " + to); i++) Thread.Sleep(20);
            return phone.BackOffice.Log.Contains("outbox: to " + to);
        }

        [Fact]
        public void TheDropsButtonSendsTheEtaByEmailAndSms()
        {
            using (var phone = OnDropList())
            {
                phone.Do("tap listview 0 btnMarkAsOutForDelivery");
                // The SMS shows a literal backslash-n after the greeting, where the email keeps
                // everything on one line after a comma.
                Assert.Contains("device: SMS to 07700900101: Hi Mia Green,\\nYour drop is out for delivery and " + Eta, phone.Screen);
                Assert.True(Mailed(phone, "orders@greengrocer.example | Out for delivery | Hi Mia Green, your drop is out for delivery and " + Eta));
                Assert.Contains("SendOutForDeliveryEmail orders@greengrocer.example ETA 2 mins", phone.BackOffice.Log);
            }
        }

        [Fact]
        public void AfterADeliveryTheNextAvailableDropIsSentItsEta()
        {
            using (var phone = OnDropList())
            {
                // Completing delivery of the first drop sends the arrival time to the customer of
                // a later drop, not to the one just delivered.
                phone.Do("item listview 0", "tap activity_drpdetails_deliver", "tap activity_ordodrdetails_delivercommit",
                    "type activity_orderdel_acceptedby Mia", "sign signaturePad", "tap activity_orderdel_Complete");
                Assert.Contains("device: SMS to 07700900103: Hi Lee Baker", phone.Screen);
                Assert.True(Mailed(phone, "store@bakery.example"));
            }
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void TheSettingChoosesEmailOrText(bool email, bool text)
        {
            // Each data row turns exactly one channel on, so the flags are checked both ways.
            using (var phone = OnDropList(s => { s.CanSendEmail = email; s.CanSendTextMessage = text; }))
            {
                phone.Do("tap listview 0 btnMarkAsOutForDelivery");
                Assert.Equal(text, phone.Screen.Contains("device: SMS to 07700900101"));
                Assert.Equal(email, Mailed(phone, "orders@greengrocer.example"));
            }
        }

        [Fact]
        public void AnInvalidAddressOrNumberSendsNothingOnItsPath()
        {
            using (var phone = OnDropList())
            {
                // The contact on row 3 is invalid, so pressing its button must put neither an SMS
                // on screen nor a mail in the outbox.
                phone.Do("place 53.81 -1.56 5 Mill Lane, Bradford BD1 3CC", "tap listview 3 btnMarkAsOutForDelivery");
                Assert.DoesNotContain("SMS to", phone.Screen);
                Assert.False(Mailed(phone, "not-an-email"));
            }
        }

        [Fact]
        public void WithLocationOffTheDriverIsAskedToTurnItOn()
        {
            using (var phone = OnDropList())
            {
                // With location off the driver gets a dialog, and no distance lookup is made, so
                // no SMS follows.
                phone.Do("set gps off", "tap listview 0 btnMarkAsOutForDelivery");
                Assert.Contains("dialog: \"Please turn on the location before proceeding.\"", phone.Screen);
                phone.Do("button OK");
                Assert.DoesNotContain("SMS to", phone.Screen);
                Assert.DoesNotContain("distancematrix", phone.BackOffice.Log);

                // A delivery with location off is still listed and cached; only the next drop's ETA is skipped.
                phone.Do("item listview 0", "tap activity_drpdetails_deliver", "tap activity_ordodrdetails_delivercommit",
                    "type activity_orderdel_acceptedby Mia", "sign signaturePad", "tap activity_orderdel_Complete");
                Assert.Contains("dialog: \"Please turn on the location before proceeding.\"", phone.Screen);
                // #96ffb7 is the green row background the delivery tests also show for a delivered
                // drop.
                Assert.Contains("bg=#96ffb7", phone.Line("rl_lst_item", "row 0:"));
                Assert.Equal("Mia", Phone.Cached(101).DeliveryAcceptedBy);
            }
        }

        [Fact]
        public void NoSimOrNoSmsPermissionSendsNoText()
        {
            using (var phone = OnDropList())
            {
                // Without a SIM nothing is sent; with a SIM but SEND_SMS refused, the permission
                // is asked for and still nothing is sent.
                phone.Do("set sim off", "tap listview 0 btnMarkAsOutForDelivery");
                Assert.DoesNotContain("SMS to", phone.Screen);

                phone.Do("set sim on", "set permission SEND_SMS refused", "tap listview 0 btnMarkAsOutForDelivery");
                Assert.Contains("device: permissions asked: SEND_SMS refused", phone.Screen);
                Assert.DoesNotContain("SMS to", phone.Screen);
            }
        }

        [Fact]
        public void TheButtonShowsOnlyWhenTheSettingAllowsIt()
        {
            // With the button setting off the button is gone from each row; row 0 is the one
            // checked.
            using (var phone = OnDropList(s => s.IsSendETAViaButton = false))
            {
                Assert.Contains("gone", phone.Line("btnMarkAsOutForDelivery", "row 0:"));
            }
        }
    }
}
