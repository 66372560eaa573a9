/*
 * Exercises the vehicle check: choosing a van, check type and inspector, filling the check page by
 * page, signing and sending it, plus the dialogs shown when checks are missing, required answers
 * are empty or the back office cannot be reached. Most tests start from OnSelection, which signs
 * in and opens the check's selection screen, then drive it with device commands. Addresses such as
 * 0/0 pick a row of the check list, and the row markers scope Line to that row. Results are
 * asserted on the dumped screen and on the back office log.
 */
using Xunit;

namespace Tests
{
    public class VehicleCheckTests
    {
        /// <summary>Signed in and on the vehicle check's selection screen.</summary>
        static Phone OnSelection()
        {
            var phone = new Phone();
            phone.SignIn();
            phone.Do("tap button_mainmenu_driveorders");
            return phone;
        }

        [Fact]
        public void ACheckIsFilledPageByPageSignedOffAndSent()
        {
            using (var phone = OnSelection())
            {
                // The selection screen preselects the first van and check type and prefills the
                // inspector field. The make shown follows the selected van.
                Assert.Contains("Spinner02  Spinner  items=[VL01 ABC | VL02 XYZ] selected=\"VL01 ABC\"", phone.Screen);
                Assert.Contains("Driverremark  Spinner  items=[Ann Walker | Bob Carter]", phone.Screen);
                Assert.Contains("checkins  Spinner  items=[General | Despatch] selected=\"General\"", phone.Screen);
                Assert.Contains("remark  EditText  \"Ann\"", phone.Screen);
                Assert.Contains("crmake  TextView  \"Make: Ford\"", phone.Screen);

                // Tapping UnitType opens the first page, where answers start as Pass.
                phone.Do("tap UnitType");
                Assert.Contains("txtchecktype  TextView  \"Exterior\"", phone.Screen);
                Assert.Contains("txtCheck  TextView  \"Mirrors\"", phone.Line("txtCheck", "row 1/0:"));
                Assert.Contains("[x] \"Pass\"", phone.Line("rbPass", "row 1/1:"));

                // Failing a row with a reason and submitting moves on to the next page, where some
                // text rows come prefilled.
                phone.Do("tap expCheckList 0/0 rbFail", "type expCheckList 0/0 txtReason worn", "tap btnSubmit");
                Assert.Contains("txtchecktype  TextView  \"Cab\"", phone.Screen);
                Assert.Contains("\"Full\"", phone.Line("txtReason", "row 0/1:"));

                // Entering a number, signing and submitting sends one request. Its log line lists
                // each answer by check id with its value, the fail reason included, and the regex
                // requires a signature with a byte count that starts with a nonzero digit.
                phone.Do("type expCheckList 0/0 txtReason 12345", "tap btnSubmit", "sign signaturePad", "tap btnSubmitSign");
                Assert.Contains("dialog: \"Check submitted successfully!\"", phone.Screen);
                Assert.Matches("InsertVehicleCheckDetails van 1 driver 1 start True inspected-by 'Ann' results 1=False\\('worn'\\) 2=True 5=Full 4=12345 signature [1-9][0-9]* bytes", phone.BackOffice.Log);

                // Dismissing the success dialog returns to the main menu, still signed in.
                phone.Do("button Ok");
                Assert.Contains("== MainActivity : main_menu", phone.Screen);
                Assert.Contains("\"You are logged in as Ann Walker (ID: 1)\"", phone.Screen);
            }
        }

        [Fact]
        public void TheNextPageNeedsEveryRequiredRowAnswered()
        {
            using (var phone = OnSelection())
            {
                // Answering only row 1/0 leaves row 0/0 required and empty, so submit is refused
                // and the same page stays after Ok.
                phone.Do("tap UnitType", "tap expCheckList 1/0 rbPass", "tap btnSubmit");
                Assert.Contains("dialog: \"Please check mandatory fields marked as *.\"", phone.Screen);
                Assert.Contains("\"Exterior\"", phone.Do("button Ok"));

                // Typing a reason and then clearing it counts as unanswered, so submit is refused
                // again.
                phone.Do("tap expCheckList 0/0 rbPass", "tap btnSubmit", "type expCheckList 0/0 txtReason 100", "type expCheckList 0/0 txtReason ", "tap btnSubmit");
                Assert.Contains("dialog: \"Please check mandatory fields marked as *.\"", phone.Screen);
            }
        }

        [Fact]
        public void BackKeepsTheAnswersAndCloseOnTheFirstPageDropsThem()
        {
            using (var phone = OnSelection())
            {
                // Back from the second page restores the first page with its answers. Closing goes
                // to the selection screen, and reopening starts with no answers.
                phone.Do("tap UnitType", "tap expCheckList 0/0 rbFail", "type expCheckList 0/0 txtReason worn", "tap btnSubmit", "back");
                Assert.Contains("\"Exterior\"", phone.Screen);
                Assert.Contains("[x] \"Fail\"", phone.Line("rbFail", "row 0/0:"));
                Assert.Contains("\"worn\"", phone.Line("txtReason", "row 0/0:"));

                phone.Do("tap txtclosecheck");
                Assert.Contains(": vehiclecheck_search", phone.Screen);
                phone.Do("tap UnitType");
                Assert.Contains("[ ] \"Fail\"", phone.Line("rbFail", "row 0/0:"));

                // The first close goes from the check page to the selection screen, the second
                // from there to the main menu.
                phone.Do("tap txtclosecheck", "tap txtclosecheck");
                Assert.Contains("== MainActivity : main_menu", phone.Screen);
            }
        }

        [Fact]
        public void AVanAndTypeWithoutChecksAreTold()
        {
            using (var phone = OnSelection())
            {
                // Switching vans updates the make. The other check type has no checks for this
                // van, which is reported by a dialog after a logged list request carrying two ids.
                phone.Do("pick Spinner02 VL02 XYZ");
                Assert.Contains("crmake  TextView  \"Make: Mercedes\"", phone.Screen);
                phone.Do("pick Spinner02 VL01 ABC", "pick checkins Despatch", "tap UnitType");
                Assert.Contains("dialog: \"Information not available for vehicle check in.\"", phone.Screen);
                Assert.Contains("GetVanLogikVehicleCheckList 2 1", phone.BackOffice.Log);
            }
        }

        [Fact]
        public void AFailedSendIsToldAndTheCheckStays()
        {
            using (var phone = OnSelection())
            {
                // Disposing the back office just before sending makes the request fail. The app
                // reports it and stays on the sign screen after Ok, keeping the check.
                phone.Do("tap UnitType", "tap expCheckList 0/0 rbPass", "tap btnSubmit", "type expCheckList 0/0 txtReason 100", "tap btnSubmit", "sign signaturePad");
                phone.BackOffice.Dispose();
                phone.Do("tap btnSubmitSign");
                Assert.Contains("dialog: \"Check failed, please check signal and try again.\"", phone.Screen);
                Assert.Contains(": vehiclecheck_sign", phone.Do("button Ok"));
            }
        }

        [Fact]
        public void ABackOfficeOutOfReachWhenTheCheckOpensIsTold()
        {
            using (var phone = new Phone())
            {
                phone.SignIn();
                // With the back office stopped before the check opens, the vehicle list request
                // fails, and only the fixed start of the dialog text is matched.
                phone.BackOffice.Dispose();
                phone.Do("tap button_mainmenu_driveorders");
                Assert.Contains("dialog: \"Unable to get vehicle list, please check connection.  :  ", phone.Screen);
            }
        }
    }
}
