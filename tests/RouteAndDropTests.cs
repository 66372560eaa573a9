/*
 * Drives the app through the Phone helper against the in-process back office to check the delivery
 * day's route list, assigning and taking over routes, committing a day, the drop list, drop
 * details and order messages. Each test builds a fresh Phone inside a using block, so its back
 * office is disposed at the end. Phone.Do runs device commands in order and keeps the last dumped
 * screen in Screen, which the assertions search as plain text. Effects on the server are checked
 * through BackOffice.Log, the lines the back office printed for the calls it served. The assembly
 * turns off test parallelization because the tests share the library's static state.
 */
using System;
using System.IO;
using WeldaVo;
using WeldaVo.DataAquisition;
using Xunit;

namespace Tests
{
    public class DeliveryDayTests
    {
        [Fact]
        public void ChoosingADateListsThatDaysRoutes()
        {
            using (var phone = new Phone())
            {
                phone.OpenRoutes();
                // OpenRoutes signs in as driver 1 and picks the seed's delivery day. The dump
                // lists each view as its id, type and content, so the seed day shows two routes
                // here.
                Assert.Contains("activity_ordroutelist_listview  ListView  2 rows", phone.Screen);
                Assert.Contains("txtDescription  TextView  \"South\"", phone.Screen);

                // Back to the main menu to pick another day. The seed has no routes on that day,
                // so the same list view renders with zero rows instead of disappearing.
                phone.Do("back", "tap button_mainmenu_selectdate", "date datePicker1 2026-12-16", "tap button_selectmachine_continue");
                Assert.Contains("activity_ordroutelist_listview  ListView  0 rows", phone.Screen);
            }
        }
    }

    public class RouteListTests
    {
        [Fact]
        public void FreeRouteIsAssignedAndOpenedAnotherDriversIsRefused()
        {
            using (var phone = new Phone())
            {
                phone.OpenRoutes();
                // Row 0 is the free route and row 1 is already held by another driver. Line
                // searches from the row marker onward, so each colour check reads that row's
                // layout and not the first matching view on the screen.
                Assert.Contains("bg=#ffffff", phone.Line("rl_lst_route", "row 0:"));
                Assert.Contains("bg=#ffa0a0", phone.Line("rl_lst_route", "row 1:"));

                // A long press asks to assign the route. Confirming records the assignment for
                // driver 1 at the back office and changes the row's background.
                phone.Do("hold activity_ordroutelist_listview 0");
                Assert.Contains("dialog: \"Are you sure you want to assign this route ?\"", phone.Screen);
                phone.Do("button OK");
                Assert.Contains("bg=#96ffb7", phone.Line("rl_lst_route", "row 0:"));
                Assert.Contains("VanLogikUpdateRouteDetails route 10 assigned True driver 1", phone.BackOffice.Log);

                // A plain tap opens a route only for the driver it is assigned to. On the other
                // driver's route it shows a dialog naming the holder, while row 0, now assigned,
                // opens the order list.
                phone.Do("item activity_ordroutelist_listview 1");
                Assert.Contains("dialog: \"Please assign this route to the user Ann Walker first and then try again.\"", phone.Screen);
                phone.Do("button OK", "item activity_ordroutelist_listview 0");
                Assert.Contains(": ord_orderlist", phone.Screen);
            }
        }

        [Fact]
        public void AFreeRouteTakenMeanwhileIsReportedWithItsDriver()
        {
            using (var phone = new Phone())
            {
                phone.OpenRoutes();
                // Assigns the route to driver 2 through the library after the phone has loaded its
                // list. The list on the phone is then stale, and the following long press must be
                // refused with the new holder's name.
                var route = VanLogik.GetAllRoutesToDeliver(new DateTime(2026, 12, 15))[0];
                route.IsAssigned = true;
                route.DriverID = 2;
                VanLogik.UpdateRouteDetails(route, new DateTime(2026, 12, 15));

                phone.Do("hold activity_ordroutelist_listview 0");
                Assert.Contains("dialog: \"This route is already assigned to the user Bob Carter\"", phone.Screen);
                phone.Do("button OK");
                // After the dialog, row 0 takes the background that row 1 had for a route held by
                // another driver, so the list was reloaded.
                Assert.Contains("bg=#ffa0a0", phone.Line("rl_lst_route", "row 0:"));
            }
        }

        [Fact]
        public void TakingOverAnotherDriversRouteNeedsThePassword()
        {
            using (var phone = new Phone())
            {
                // Driver 2 signs in and takes route 0 first. Restart then begins a new app process
                // on the same device, so driver 1 sees that route as held by someone else.
                phone.OpenRoutes(2, "2222");
                phone.Do("hold activity_ordroutelist_listview 0", "button OK");
                phone.Restart();
                phone.OpenRoutes();
                Assert.Contains("bg=#ffa0a0", phone.Line("rl_lst_route", "row 0:"));
                phone.Do("hold activity_ordroutelist_listview 0");
                Assert.Contains("dialog: \"This route is already assigned to Bob Carter. If you want to  reassign this route, please enter password.\"", phone.Screen);
                // A wrong password is refused with a dialog. The correct one assigns the route,
                // and the logged update carries both driver ids.
                phone.Do("type 1 1234", "button OK");
                Assert.Contains("dialog: \"Please  enter valid password.\"", phone.Screen);

                phone.Do("button OK", "hold activity_ordroutelist_listview 0", "type 1 9999", "button OK");
                Assert.Contains("bg=#96ffb7", phone.Line("rl_lst_route", "row 0:"));
                Assert.Contains("VanLogikUpdateRouteDetails route 10 assigned True driver 2 assigned-driver 1", phone.BackOffice.Log);
            }
        }

        [Fact]
        public void CommitIsRecordedAndContinueShowsWhenAllOrdersAreMarked()
        {
            using (var phone = new Phone())
            {
                phone.OpenRoutes();
                // The continue button starts invisible. Syncing from the order list after taking a
                // route logs a commit for driver 1 and returns to the main menu.
                Assert.Contains("invisible", phone.Line("btn_continue"));
                phone.Do("hold activity_ordroutelist_listview 0", "button OK", "tap button_ordlist_sync");
                Assert.Contains("VanLogikUpdateRouteCommitStatus 1 2026-12-15", phone.BackOffice.Log);
                Assert.Contains(": main_menu", phone.Screen);

                // Reopens the route list without a date command. After the commit, continue is
                // visible and leads back to the main menu.
                phone.Do("tap button_mainmenu_selectdate", "tap button_selectmachine_continue");
                Assert.DoesNotContain("invisible", phone.Line("btn_continue"));
                Assert.Contains(": main_menu", phone.Do("tap btn_continue"));
            }
        }
    }

    public class DropListTests
    {
        /// <summary>
        /// Each drop-list test starts signed in as driver 1, on the drop list of the route that
        /// driver has just taken. The caller owns and disposes the returned Phone.
        /// </summary>
        static Phone OnDropList()
        {
            var phone = new Phone();
            phone.TakeFirstRoute();
            return phone;
        }

        [Fact]
        public void RowsShowTheDropsColouredByStatusAndSyncCachesThem()
        {
            using (var phone = OnDropList())
            {
                Assert.Contains("txtDrop  TextView  \"Drop: 1\"", phone.Screen);
                Assert.Contains("txtItemCount  TextView  \"Green Grocer\"", phone.Screen);
                Assert.Contains("txtAddress  TextView  \"Address: 1 High Street, Leeds LS1 1AA\"", phone.Screen);
                // Multi-line text shows in the dump with escaped newlines, hence the doubled
                // backslashes.
                Assert.Contains("\"Invoice Number: \\nINV-9001\\n\\nOrderNumber: \\nORD-101\\n\\nDelivery Window: \\n08:00 AM \\n10:00 AM\"", phone.Screen);
                Assert.Contains("bg=#ffffff", phone.Line("rl_lst_item", "row 0:"));
                Assert.Contains("bg=#96ffb7", phone.Line("rl_lst_item", "row 2:"));

                // Deletes one cached drop file before syncing. Both drops' files must exist
                // afterwards, so sync writes a cache file for each drop of the route. Back then
                // returns to the route list.
                string cache = StaticVariables.cacheDirectory + "DropItems/";
                File.Delete(cache + "101.xml");
                phone.Do("tap button_ordlist_sync");
                Assert.True(File.Exists(cache + "101.xml") && File.Exists(cache + "102.xml"));
                Assert.Contains("activity_ordroutelist_listview", phone.Do("back"));
            }
        }

        [Fact]
        public void ADeliveredDropIsMadeAvailableAgain()
        {
            using (var phone = OnDropList())
            {
                // A long press on row 0 opens no dialog. On row 2, confirming sets that drop's
                // status to 0 at the back office and gives the row the same background as row 0.
                phone.Do("hold listview 0");
                Assert.DoesNotContain("dialog:", phone.Screen);

                phone.Do("hold listview 2");
                Assert.Contains("dialog: \"Are you sure you wish to make this order available again?\"", phone.Screen);
                phone.Do("button Yes");
                Assert.Contains("bg=#ffffff", phone.Line("rl_lst_item", "row 2:"));
                Assert.Contains("VanLogikUpdateDeliveryStatusOnly drop 102 status 0", phone.BackOffice.Log);

                // The drop is cached as available, so the next start does not send it as delivered again.
                phone.Restart();
                phone.OpenRoutes();
                phone.Do("item activity_ordroutelist_listview 0");
                Assert.Contains("bg=#ffffff", phone.Line("rl_lst_item", "row 2:"));
            }
        }

        [Fact]
        public void DetailsShowTheDropAndOpenTheDialerMapsAndNotes()
        {
            using (var phone = OnDropList())
            {
                // The details of row 0 fire the dialer and maps, which the dump records as device
                // lines; the maps query is the address with spaces turned into plus signs. Each
                // notes view opens its own dialog, closed with Ok before the next tap.
                phone.Do("item listview 0");
                Assert.Contains("activity_drpdetails_dropdetails  TextView  \"Green Grocer\"", phone.Screen);
                Assert.Contains("activity_drpdetails_deliverywindow  TextView  \"Delivery Window: \\n08:00 AM\\n10:00 AM\"", phone.Screen);
                Assert.Contains("device: dialer: tel:01130000101", phone.Do("tap fbn_tap2call"));
                Assert.Contains("device: maps: geo:0,0?q=1+High+Street,+Leeds+LS1+1AA", phone.Do("tap fbn_tap2map"));
                Assert.Contains("dialog: \"Ring the bell twice.\"", phone.Do("tap activity_drpdetails_delnotes"));
                Assert.Contains("dialog: \"Fragile: eggs on top.\"", phone.Do("button Ok", "tap activity_drpdetails_ordnotes"));

                // For row 2, the drop that was shown with a different background on the list, the
                // call button is disabled and the deliver button hidden.
                phone.Do("button Ok", "back", "item listview 2");
                Assert.Contains("disabled", phone.Line("fbn_tap2call"));
                Assert.Contains("invisible", phone.Line("activity_drpdetails_deliver"));
            }
        }

        [Fact]
        public void MessagesShowWhoseTheyAreAndOneIsSent()
        {
            using (var phone = OnDropList())
            {
                // A sent message is logged with its order number and sender. It then appears as
                // row 2, in a different background from row 0, under the sender's name, and the
                // input is cleared.
                phone.Do("item listview 0", "tap activity_drpdetails_messages");
                Assert.Contains("bg=#fdffe8", phone.Line("rl_lst_message", "row 0:"));
                Assert.Contains("txtMessage  TextView  \"Please use the rear door.\"", phone.Screen);

                phone.Do("type activity_ordmsglist_messageinput On my way", "tap activity_ordmsglist_sendmessage");
                Assert.Contains("VanLogikSendMessage order 101 by 'Ann Walker': On my way", phone.BackOffice.Log);
                Assert.Contains("txtMessageBy  TextView  \"Ann Walker\"", phone.Screen);
                Assert.Contains("bg=#ffffff", phone.Line("rl_lst_message", "row 2:"));
                Assert.Contains("\"\"", phone.Line("activity_ordmsglist_messageinput"));
            }
        }
    }
}
