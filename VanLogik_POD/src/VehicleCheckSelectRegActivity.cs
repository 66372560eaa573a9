/*
 * Runs the whole vehicle check in one activity by swapping layouts. A selection screen picks van,
 * driver and check type, then one page per checklist category collects results, then a signature
 * screen submits everything. Vans and drivers load once in OnCreate, and the checklist loads when
 * the user starts the check. Entered results live in lastOpenedViews, keyed by category, so moving
 * back and forward between pages keeps them, and CreateFinalListForSave flattens that cache at
 * submit time. CurrentCheckList tracks the page, and each screen's close control steps back one
 * level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using SignaturePad;
using Xamarin.Controls;

using WeldaVo;
using Lanvelio = WeldaVo.Lanvelio;
using DataAquisition = WeldaVo.DataAquisition;

using VanLogik_POD.Helpers;

namespace VanLogik_POD
{
    /// <summary>
    /// Rotation and screen-size changes do not recreate the activity, so the in-memory page index,
    /// selections and cached results survive them; the soft keyboard pans the window instead of
    /// resizing it.
    /// </summary>
    [Activity(Label = "VehicleCheckActivity", WindowSoftInputMode = SoftInput.AdjustPan, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, MainLauncher = false, Theme = "@android:style/Theme.DeviceDefault.Light.NoActionBar")]
    public class VehicleCheckSelectRegActivity : Activity
    {
        #region Properties
        public Lanvelio.VanLogikVanItem[] Vans;
        public Lanvelio.VanLogikVanCheckListItem[] VanCheckLists;
        /// <summary>
        /// Filled once from Vans, and DriversStrings from DriverList, in the same order, so a
        /// spinner string's index finds its item in the source array.
        /// </summary>
        public List<string> VansStrings = new List<string>();
        public List<string> DriversStrings = new List<string>();
        /// <summary>
        /// Order matters here: a check type's numeric value is its position in this list plus one.
        /// </summary>
        public List<string> CheckInTypes;
        public Lanvelio.VanLogikVanCheckItem CheckProgress;
        Lanvelio.VanLogikDriverItem[] DriverList = new Lanvelio.VanLogikDriverItem[] { };
        /// <summary>
        /// Checklist rows for the chosen van and type; each row's Category becomes a page and its
        /// SubCategory a group on that page.
        /// </summary>
        public Lanvelio.VanLogikVehicleCheckList[] CheckList;

        /// <summary>
        /// Read from the inspector field when the check starts and sent with the submitted check.
        /// </summary>
        string InspectedBy = string.Empty;

        /// <summary>
        /// Zero-based index of the category page being shown, counted over the distinct categories
        /// of CheckList.
        /// </summary>
        int CurrentCheckList;
        /// <summary>
        /// Per-category cache of the groups built for each page, reused when a page is shown again
        /// so entered values are kept; emptied when leaving page zero back to selection.
        /// </summary>
        Dictionary<string, List<VechicleCheckin>> lastOpenedViews;

        Lanvelio.VanLogikVanItem _SelectedVan;
        public Lanvelio.VanLogikVanItem SelectedVan
        {
            // Besides storing the van, fills the selection screen's header with the current date
            // and time and the van's year, make, model, engine, colour and fuel.
            set
            {
                _SelectedVan = value;
                FindViewById<TextView>(Resource.Id.crdatevalue).Text = "Date: " + DateTime.Now.ToShortDateString();
                FindViewById<TextView>(Resource.Id.crtimevalue).Text = "Time: " + DateTime.Now.ToShortTimeString();
                FindViewById<TextView>(Resource.Id.crmodelyear).Text = "Year: " + SelectedVan.VSYear;
                FindViewById<TextView>(Resource.Id.crmake).Text = "Make: " + SelectedVan.VSManufacture;
                FindViewById<TextView>(Resource.Id.cmodel).Text = "Model: " + SelectedVan.VSDescription;
                FindViewById<TextView>(Resource.Id.crengine).Text = "Engine: " + SelectedVan.VSEngine;
                FindViewById<TextView>(Resource.Id.crcolour).Text = "Colour: " + SelectedVan.VSColour;
                FindViewById<TextView>(Resource.Id.crfueltype).Text = "Fuel: " + SelectedVan.VSFuel.ToString();
            }
            get
            {
                return _SelectedVan;
            }
        }

        Lanvelio.VanLogikDriverItem _SelectedDriver;
        public Lanvelio.VanLogikDriverItem SelectedDriver
        {
            set
            {
                _SelectedDriver = value;
            }
            get
            {
                return _SelectedDriver;
            }
        }

        /// <summary>
        /// Holds until the check-type spinner reports a selection.
        /// </summary>
        VehicleCheckInType SelectedCheckInType = VehicleCheckInType.Start;

        /// <summary>
        /// Display strings for the two check types; their order in CheckInTypes gives General the
        /// value 1 and Despatch the value 2.
        /// </summary>
        private const string START = "General";
        private const string END = "Despatch";

        string LoggedInInfoTemplate = "You are logged in as @Name (ID: @ID)";

        #endregion

        #region Methods
        #region Android Methods
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        { 
            base.OnCreate(savedInstanceState);

            // Loads vans and drivers before any layout is set; if either call throws, an alert
            // shows the error text and source and the method returns with no layout set.
            try
            {
                Vans = DataAquisition.VanLogik.GetVans(); //Vans are already filtered by user session 

                LoadDriverList();

                CheckInTypes = new List<string> { START, END };
            }
            catch (Exception ex)
            {
                var alert = new Android.App.AlertDialog.Builder(this);

                alert.SetMessage("Unable to get vehicle list, please check connection.  :  " + ex.Message + "     :  " + ex.Source);
                
                alert.SetPositiveButton("Ok", (senderAlert, args) =>
                {});

                RunOnUiThread(() =>
                {
                    alert.Show();
                });
                return;
            }

            // Reached only when both lists loaded.
            LoadRegistrationSelection();
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// loads list of checks depending on in/out type
        /// </summary>
        void LoadCheckList()
        {
            // The check type is sent as its numeric value; the result replaces CheckList but
            // leaves CurrentCheckList and the page cache as they are.
            CheckList = DataAquisition.VanLogik.GetVanLogikVehicleCheckList((int)SelectedCheckInType, SelectedVan.VSMN);
        }

        /// <summary>
        /// loads list of drivers
        /// </summary>
        void LoadDriverList()
        {
            DriverList = DataAquisition.VanLogik.GetDrivers();            
        }


        /// <summary>
        /// launches registration selection activity
        /// </summary>
        void LoadRegistrationSelection()
        {
            // Each call inflates a fresh layout, so the handlers below attach to new views and do
            // not pile up when this screen is shown again.
            SetContentView(Resource.Layout.vehiclecheck_search);

            TextView closeclick = FindViewById<TextView>(Resource.Id.txtclosecheck);
            // Leaves the check flow for MainActivity and finishes this activity.
            closeclick.Click += delegate
             {
                 RunOnUiThread(() =>
                 {
                     StartActivity(typeof(MainActivity));
                     Finish();
                 });
             };

            LoadLogo();
            UpdateDateDisplay();

            var spinnerVans = FindViewById<Spinner>(Resource.Id.Spinner02);
            var spinnerDrivers = FindViewById<Spinner>(Resource.Id.Driverremark);
            var spinnerCheckInType = FindViewById<Spinner>(Resource.Id.checkins);

            spinnerVans.ItemSelected += delegate
            {
                // IndexOf returns the first match, so if two vans share a registration string both
                // map to the earlier van.
                SelectedVan = Vans[VansStrings.IndexOf((string)spinnerVans.SelectedItem)];
            };

            spinnerDrivers.ItemSelected += delegate
            {
                SelectedDriver = DriverList[DriversStrings.IndexOf((string)spinnerDrivers.SelectedItem)];
            };

            spinnerCheckInType.ItemSelected += delegate
            {
                // General sits at index 0 and Despatch at 1, giving the values 1 and 2.
                SelectedCheckInType = (VehicleCheckInType)(CheckInTypes.IndexOf((string)spinnerCheckInType.SelectedItem) + 1);
            };

            // Built only on the first visit; returning from page zero reuses the lists already
            // filled.
            if (VansStrings.Count == 0)
                VansStrings = Vans.Select(van => { return van.VSRegNumber; }).ToList();

            if(DriversStrings.Count == 0)
                DriversStrings = DriverList.Select(s => { return s.FirstName + " " + s.SurName; }).ToList();

            EditText edInspectedBy = FindViewById<EditText>(Resource.Id.remark);
            // Prefills the inspector with the logged-in user's first name.
            edInspectedBy.Text = StaticVariables.UserFirstName;

            FindViewById<TextView>(Resource.Id.UnitType).Click += delegate
             {
                 try
                 {
                     // Starting the check reads the inspector text, fetches the checklist for the
                     // selected van and type and, when rows come back, shows the first category
                     // page; any exception on the way ends in a generic alert.
                     InspectedBy = edInspectedBy?.Text;
                     LoadCheckList();
                     // An empty checklist keeps the user on this screen.
                     if (CheckList.Length == 0)
                     {
                         ShowAlert("Information not available for vehicle check in.");
                         return;
                     }
                     LoadCheckListScreens();
                 }
                 catch (Exception)
                 {
                     var alert = new Android.App.AlertDialog.Builder(this);

                     alert.SetMessage("Error in loading vehicle check screen.");
                     alert.SetPositiveButton("Ok", (senderAlert, args) =>
                     { });

                     RunOnUiThread(() =>
                     {
                         alert.Show();
                     });
                 }
             };

            var inspectedBy = FindViewById<EditText>(Resource.Id.remark);
            inspectedBy.AfterTextChanged += delegate (object sender, Android.Text.AfterTextChangedEventArgs e)
            {
                // Treats Enter as done: a trailing line break is removed and the keyboard hidden.
                // Setting Text fires this handler again, but the new last character is no longer a
                // line break, so it stops after one pass.
                if (inspectedBy.Text.Length > 0) 
                {
                    if (inspectedBy.Text.Substring(inspectedBy.Text.Length - 1) == "\n")
                    {
                        inspectedBy.Text = inspectedBy.Text.Substring(0, inspectedBy.Text.Length - 1);
                        DismissKeyboard(inspectedBy);
                    }
                }
            };

            DismissKeyboard(inspectedBy);
            // Once the spinners lay out with these adapters they select their first entries, which
            // runs the handlers above and fills SelectedVan, SelectedDriver and
            // SelectedCheckInType before any user choice.
            AssignSpinnerAdapter(spinnerVans, VansStrings);
            AssignSpinnerAdapter(spinnerDrivers, DriversStrings);
            AssignSpinnerAdapter(spinnerCheckInType, CheckInTypes);

            // Reset here; the real value is read from the field when the check starts.
            InspectedBy = String.Empty;
        }

        /// <summary>
        /// assign data source to spinner
        /// </summary>
        /// <param name="spinner"></param>
        /// <param name="dataSource"></param>
        void AssignSpinnerAdapter(Spinner spinner, IList<string> dataSource)
        {
            // The same simple layout renders both the closed spinner and its drop-down rows.
            var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, dataSource);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerItem);
            spinner.Adapter = adapter;
        }

        /// <summary>
        /// loads signature screen
        /// </summary>
        void LoadCheckSignature()
        {
            SetContentView(Resource.Layout.vehiclecheck_sign);
            UpdateDateDisplay();
            FindViewById<TextView>(Resource.Id.driv_sign).Text = StaticVariables.User;
            FindViewById<TextView>(Resource.Id.crdatevalueSign).Text = CheckProgress.VCCheckStartTime.ToShortDateString();
            FindViewById<TextView>(Resource.Id.crtimevalueSign).Text = CheckProgress.VCCheckStartTime.ToShortTimeString();

            Button submitCheck = FindViewById<Button>(Resource.Id.btnSubmitSign);
            submitCheck.Click += delegate
            {
                //submits vehicle check data after collecting signature
                var stream = new MemoryStream();
                var signature = FindViewById<SignaturePad.SignaturePadView>(Resource.Id.signaturePad);
                var image = signature.GetImage(true, true);
                image.Compress(Bitmap.CompressFormat.Jpeg, 60, stream);
                CheckProgress.DriverSignature = stream.ToArray();
                try
                {
                    DataAquisition.VanLogik.SubmitVehicleCheck(CheckProgress);

                    var alert = new Android.App.AlertDialog.Builder(this);

                    alert.SetMessage("Check submitted successfully!");
                    alert.SetPositiveButton("Ok", (senderAlert, args) =>
                    {
                        StartActivity(typeof(MainActivity));
                    });

                    RunOnUiThread(() =>
                    {
                        alert.Show();
                    });
                }
                catch (Exception ex)
                {
                    var alert = new Android.App.AlertDialog.Builder(this);

                    alert.SetMessage("Check failed, please check signal and try again.");
                    alert.SetPositiveButton("Ok", (senderAlert, args) =>
                    {

                    });

                    RunOnUiThread(() =>
                    {
                        alert.Show();
                    });
                }

            };

            Button clearSignature = FindViewById<Button>(Resource.Id.btnCancelSign);
            clearSignature.Click += delegate
            {
                var signature = FindViewById<SignaturePad.SignaturePadView>(Resource.Id.signaturePad);
                signature.Clear();
            };

            TextView backButton = FindViewById<TextView>(Resource.Id.txtclosechecksign);
            backButton.Click += delegate
             {
             };


        }

        /// <summary>
        /// loads signature screen and submits the collected check results
        /// </summary>
        void LoadCheckSignatureV2()
        {
            // The date and time shown here are the moment this screen opens, not the submit time.
            SetContentView(Resource.Layout.vehiclecheck_sign);
            UpdateDateDisplay();
            FindViewById<TextView>(Resource.Id.driv_sign).Text = StaticVariables.User;
            FindViewById<TextView>(Resource.Id.crdatevalueSign).Text = DateTime.Now.ToShortDateString();
            FindViewById<TextView>(Resource.Id.crtimevalueSign).Text = DateTime.Now.ToShortTimeString();

            Button submitCheck = FindViewById<Button>(Resource.Id.btnSubmitSign);
            submitCheck.Click += delegate
            {
                try
                {
                    var stream = new MemoryStream();
                    var signature = FindViewById<Xamarin.Controls.SignaturePadView>(Resource.Id.signaturePad);
                    // The drawn signature is compressed to JPEG at quality 60 and kept as bytes
                    // for the request.
                    signature.GetImage(true, true).Compress(Bitmap.CompressFormat.Jpeg, 60, stream);

                    // Rebuilds the result list from every cached page before the request is built.
                    CreateFinalListForSave();

                    // Check time is taken at submit, the driver is the logged-in user, and
                    // IsStartCheck is true only when the selected type is Start.
                    var vehicleCheck = new Lanvelio.VehicleCheck()
                    {
                        VC_CheckTime = DateTime.Now,
                        VC_DriverMN = StaticVariables.UserID,
                        VC_VSMN = SelectedVan.VSMN,
                        VC_IsStartCheck = SelectedCheckInType == VehicleCheckInType.Start,
                        InspectedBy = InspectedBy
                    };

                    // One request carries the header, the flattened results and the signature
                    // bytes. An exception from it or from the capture lands in the failure alert,
                    // and the user can press submit again.
                    DataAquisition.VanLogik.InsertVehicleCheckDetails(new Lanvelio.SubmitVehicleCheckRequest()
                    {
                        VehicleCheck = vehicleCheck,
                        VanLogikCheckResultItems = vanLogikCheckResultItems.ToArray(),
                        DriverSignature = stream.ToArray()
                    });

                    var alert = new Android.App.AlertDialog.Builder(this);

                    alert.SetMessage("Check submitted successfully!");
                    alert.SetPositiveButton("Ok", (senderAlert, args) =>
                    {
                        // MainActivity is started on OK without finishing this activity.
                        StartActivity(typeof(MainActivity));
                    });

                    RunOnUiThread(() =>
                    {
                        alert.Show();
                    });
                }
                catch (Exception)
                {
                    var alert = new Android.App.AlertDialog.Builder(this);

                    alert.SetMessage("Check failed, please check signal and try again.");
                    alert.SetPositiveButton("Ok", (senderAlert, args) =>
                    {

                    });

                    RunOnUiThread(() =>
                    {
                        alert.Show();
                    });
                }
            };

            Button clearSignature = FindViewById<Button>(Resource.Id.btnCancelSign);
            clearSignature.Click += delegate
            {
                var signature = FindViewById<Xamarin.Controls.SignaturePadView>(Resource.Id.signaturePad);
                signature.Clear();
            };

            TextView backButton = FindViewById<TextView>(Resource.Id.txtclosecheck);
            backButton.Click += delegate
            {
                // Going back from signing shows the last category page again, with its groups and
                // values taken from the cache.
                LoadCheckListScreens();
            };
        }

        #region Process Collected Data
        void ProtectProgress(VehicleCheckLine[] Lines)
        {
            foreach (var item in Lines)
            {
                if (!item.useValueInputMode)
                {
                    CheckProgress.GetType().GetProperty(item.fieldName).SetValue(CheckProgress, item.selectedOutcome);
                    CheckProgress.GetType()
                        .GetProperty(item.fieldName + "Text")
                        .SetValue(CheckProgress, item.ResultDescription);
                }
                else
                {
                    if(CheckProgress.GetType().GetProperty(item.fieldName).PropertyType == typeof(float)) {
                        CheckProgress.GetType()
                            .GetProperty(item.fieldName)
                            .SetValue(CheckProgress, Convert.ToSingle(item.ResultDescription)); 
                    }
                    else
                    CheckProgress.GetType()
                        .GetProperty(item.fieldName)
                        .SetValue(CheckProgress, item.ResultDescription);
                }
            }
        }

        /// <summary>
        /// Results sent with the check, refilled by CreateFinalListForSave on each submit.
        /// </summary>
        private List<Lanvelio.VanLogikCheckResultItem> vanLogikCheckResultItems;
        void prepareCheckProgress()
        {
            if (SelectedVan == null)
                return;

            CheckProgress = new Lanvelio.VanLogikVanCheckItem();

            CheckProgress.VCCheckStartTime = DateTime.Now;
            CheckProgress.VCVSMN = SelectedVan.VSMN;
            CheckProgress.VCDriverMN = StaticVariables.UserID;

            foreach (var item in CheckProgress.GetType().GetProperties())
            {
                if (item.PropertyType == typeof(string) && item.CanWrite && item.GetValue(CheckProgress) == null)
                {
                    item.SetValue(CheckProgress, "");
                }
            }
        }
        #endregion

        /// <summary>
        /// loads screen logo
        /// </summary>
        void LoadLogo()
        {
            var logoImageView = FindViewById<ImageView>(Resource.Id.imageView1);
            logoImageView.SetImageBitmap(StaticVariables.logo);
            var txtLoggedIn = FindViewById<TextView>(Resource.Id.txtLoggedIn);

            // The login line is written only when the layout has that view, the user name is not
            // blank and the ID is positive; for example, user Pat with ID 42 shows "You are logged
            // in as Pat (ID: 42)".
            if (txtLoggedIn != null && !string.IsNullOrWhiteSpace(StaticVariables.User) && StaticVariables.UserID > 0)
            {
                string LoginInfo = LoggedInInfoTemplate.Replace("@Name", StaticVariables.User).Replace("@ID", StaticVariables.UserID.ToString());
                txtLoggedIn.SetText(LoginInfo, TextView.BufferType.Normal);
            }
        }

        /// <summary>
        /// updates current date
        /// </summary>
        void UpdateDateDisplay()
        {
            // Each layout that calls this must contain txtdatevalue.
            var txtdatevalue = FindViewById<TextView>(Resource.Id.txtdatevalue);
            txtdatevalue.Text = DateTime.Now.ToShortDateString();
        }


        public override void OnBackPressed()
        {
            // Hardware back does whatever the current screen's close control does: on a category
            // page it steps back a page, and on the selection screen it leaves for MainActivity.
            // Where the layout lacks that control, the exception is swallowed and back does
            // nothing.
            try
            {
                var txtclosecheck = FindViewById<TextView>(Resource.Id.txtclosecheck);
                txtclosecheck.PerformClick();
            }catch
            {
            }
            
        }

        /// <summary>
        /// load check list to collect values
        /// </summary>
        void LoadCheckListScreens()
        {
            SetContentView(Resource.Layout.vehiclecheck_details);
            LoadLogo();

            ExpandableListView expandableListView = FindViewById<ExpandableListView>(Resource.Id.expCheckList);

            // Categories become pages in order of first appearance; for example, rows in Exterior,
            // Interior and Exterior give the pages Exterior and Interior, and page 1 is the last.
            List<string> strDistinctList = CheckList.Select(c => { return c.Category; }).Distinct().ToList();

            List<VechicleCheckin> groups = null;
            List<string> subCategories;

            // A page seen before reuses its cached groups, so values already entered reappear; the
            // headers are taken from those groups.
            if (lastOpenedViews != null && lastOpenedViews.ContainsKey(strDistinctList[CurrentCheckList]))
            {
                groups = lastOpenedViews[strDistinctList[CurrentCheckList]];
                subCategories = groups.Select(s => s.Header).ToList();
            }
            else
            {
                 // On a first visit, groups are the distinct subcategories of this category,
                 // matched case-insensitively, and each group holds its rows ordered by
                 // VCPriority.
                 subCategories = (from ls in CheckList where ls.Category.Equals(strDistinctList[CurrentCheckList], StringComparison.InvariantCultureIgnoreCase) select ls.SubCategory).Distinct().ToList();

                 groups = new List<VechicleCheckin>();
                
                subCategories.ForEach(ls =>
                {
                    groups.Add(new VechicleCheckin() { Header = ls, Childs =
                        (from x in CheckList where x.Category.Equals(strDistinctList[CurrentCheckList], StringComparison.InvariantCultureIgnoreCase) && x.SubCategory.Equals(ls, StringComparison.InvariantCultureIgnoreCase) select x).OrderBy(s => s.VCPriority).ToList() });
                });

                if(lastOpenedViews == null)
                    lastOpenedViews = new Dictionary<string, List<VechicleCheckin>>();

                // Cached under the category name for later visits and for CreateFinalListForSave.
                lastOpenedViews.Add(strDistinctList[CurrentCheckList],groups);
            }
            
            VehicleCheckExpandableAdapter adapter = new VehicleCheckExpandableAdapter(this, subCategories, groups);

            expandableListView.SetAdapter(adapter);

            // Every group starts expanded.
            for (int i = 0; i < subCategories.Count; i++)
            {
                expandableListView.ExpandGroup(i);
            }

            Button submitCheck = FindViewById<Button>(Resource.Id.btnSubmit);


            // On the last page the button leads to sign-off instead of the next page.
            if (CurrentCheckList == strDistinctList.Count - 1)
            {
                submitCheck.Text = "Sign Checks Off";
            }
            submitCheck.Click += delegate
            {
                // Moving on requires every mandatory row on the page to be answered; the next page
                // or the signature screen then replaces this layout.
                if (ValidateList(adapter))
                {
                    if (CurrentCheckList == strDistinctList.Count - 1)
                    {
                        LoadCheckSignatureV2();
                    }
                    else
                    {
                        CurrentCheckList++;

                        LoadCheckListScreens();
                    }
                }
                else {
                    ShowAlert("Please check mandatory fields marked as *.");
                }

            };

            var txtchecktype = FindViewById<TextView>(Resource.Id.txtchecktype);
            txtchecktype.SetText(strDistinctList[CurrentCheckList], TextView.BufferType.Normal);

            FindViewById<TextView>(Resource.Id.txtclosecheck).Click += delegate
            {
                // From page zero the cache is emptied so a new check starts without old values,
                // and the selection screen is rebuilt; from later pages the previous page is shown
                // again from the cache.
                if (CurrentCheckList == 0)
                {
                    lastOpenedViews.Clear();
                    LoadRegistrationSelection();

                }
                else
                {
                    CurrentCheckList--;

                    LoadCheckListScreens();
                }

                    
            };
        }

        void CreateFinalListForSave()
        {
            // The list is cleared rather than appended to, so submitting again after a failure
            // does not send results twice.
            if (vanLogikCheckResultItems == null)
                vanLogikCheckResultItems = new List<Lanvelio.VanLogikCheckResultItem>();
            else
                vanLogikCheckResultItems.Clear();

            // Every cached page adds its groups' Values; pages never opened add nothing.
            foreach (var item in lastOpenedViews)
            {
                for (int i = 0; i < item.Value.Count; i++)
                {
                    vanLogikCheckResultItems.AddRange(item.Value[i].Values);
                }
            }
           
        }
       
        bool ValidateList(VehicleCheckExpandableAdapter adapter) {

            bool res = true;

            // If an exception is thrown, the result reached up to that point is returned.
            try
            {
                for (int i = 0; i < adapter._listDataChild.Count; i++)
                {
                    // A group fails when any required row's VCLMN is missing from its Values'
                    // VCD_VCLMN; for example, required rows 12 and 15 with only 12 answered give
                    // false. Groups with no required rows are skipped, and no groups at all gives
                    // true.
                    List<int> mandatoryChecks = adapter._listDataChild[i].Childs.Where(c => c.IsRequired == true).Select(s => s.VCLMN).ToList();

                    if (mandatoryChecks.Count > 0)
                    {
                        if (adapter._listDataChild[i].Values.Count > 0)
                        {
                            res = mandatoryChecks.All(v => adapter._listDataChild[i].Values.Select(s => s.VCD_VCLMN).Contains(v));
                        }
                        else
                        {
                            res = false;
                        }

                        // The first failing group decides the result, so later groups cannot turn
                        // it back to true.
                        if (!res)
                            break;
                    }
                }
            }catch(Exception) {
            }
            return res;
        }

        void ShowAlert(string message)
        {
            var alert = new Android.App.AlertDialog.Builder(this);

            alert.SetMessage(message);
            // OK dismisses the dialog explicitly.
            alert.SetPositiveButton("Ok", (senderAlert, args) =>
            {
                ((Android.App.AlertDialog)senderAlert).Dismiss();
            });
            alert.Show();
        }

        private void DismissKeyboard(View view)
        {
            // Hides the soft keyboard for the window that holds the given view.
            var inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(view.WindowToken, 0);
        }

        #endregion
        #endregion

    }
}
