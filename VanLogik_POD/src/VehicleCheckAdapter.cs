/*
 * Builds vehicle-check rows in two ways. VehicleCheckAdapter shows a flat array of
 * VehicleCheckLine objects. Each line binds itself to a freshly inflated view in initiate and
 * keeps its outcome and reason text in its own properties. VehicleCheckExpandableAdapter groups
 * check items under header titles and stores answers as VanLogikCheckResultItem entries in each
 * group's Values list. Each entry is matched to its item by VCLMN and created on first input.
 * Boolean items use pass/fail radio buttons plus a notes box, and String items use a single text
 * box.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using WeldaVo.Lanvelio;
using System;
using VanLogik_POD;
using Android.Content;
using System.Collections.Generic;
using System.Linq;
using Android.Text;

namespace VanLogik_POD
{
    public class VehicleCheckLine
    {
        /// <summary>
        /// Must be set before a newline is typed in the reason box, because DismissKeyboard reads
        /// it to reach the input method service.
        /// </summary>
        public Context context;
        /// <summary>
        /// The view last passed to initiate. DismissKeyboard takes its window token from it.
        /// </summary>
        public View core;

        public EditText reason {
            get;
            set;
        }
        /// <summary>
        /// 1 is N/A, 2 is pass and 3 is fail. initiate looks up Pass and Fail alone, so N/A is
        /// checked on bind only where NA has been set. Any other value leaves every button
        /// unchecked on bind.
        /// </summary>
        public int selectedOutcome {
            get;
            set;
        }
        public RadioButton Pass
        {
            get;
            set;
        }
        public RadioButton Fail
        {
            get;
            set;
        }
        /// <summary>
        /// initiate never assigns this. While it is null, the change handler can never record 1:
        /// any change that leaves Pass unchecked records 3.
        /// </summary>
        public RadioButton NA
        {
            get;
            set;
        }
        /// <summary>
        /// True makes VehicleCheckAdapter inflate the values layout, and makes initiate skip the
        /// radio-button binding. In that case selectedOutcome, Pass and Fail are left untouched.
        /// </summary>
        public bool useValueInputMode
        {
            get;
            set;
        }
        public string fieldName { get; set; } = "";
        public string fieldDescription { get; set; } = "";
        public string ResultDescription { get; set; } = "";
        

        /// <summary>
        /// Set to the bound view only in radio-button mode.
        /// </summary>
        public View baseOfLayout
        {
            get;
            set;
        }
        /// <summary>
        /// Writes the stored state into a new view, then attaches handlers that write edits back
        /// into this line. The handlers are added with +=, so calling it twice on one view would
        /// stack them. VehicleCheckAdapter avoids this by inflating a new view for every GetView.
        /// </summary>
        public void initiate(View core)
        {
            this.core = core;
            reason = core.FindViewById<EditText>(Resource.Id.txtReason);
            // A null description becomes "" before it is assigned to the reason box.
            if (ResultDescription == null)
            {
                ResultDescription = "";
            }
            reason.Text = ResultDescription;
            // Keeps ResultDescription in step with every edit, including the newline removal
            // below.
            reason.TextChanged += (c, e) =>
            {
                ResultDescription = reason.Text;
            };
            // Treats a typed newline as "done": it strips the trailing "\n" and hides the
            // keyboard. Setting Text fires TextChanged again, so "worn tyre\n" is stored as "worn
            // tyre". The rerun of this handler stops because the last character is no longer a
            // newline.
            reason.AfterTextChanged += delegate (object sender, Android.Text.AfterTextChangedEventArgs e)
            {
                if (reason.Text.Length > 0)
                {
                    if (reason.Text.Substring(reason.Text.Length - 1) == "\n")
                    {
                        reason.Text = reason.Text.Substring(0, reason.Text.Length - 1);
                        DismissKeyboard();
                    }
                }
            };
            core.FindViewById<TextView>(Resource.Id.txtCheck).Text = fieldDescription;
            if (!useValueInputMode) 
            { 
                baseOfLayout = core;
                Pass = core.FindViewById<RadioButton>(Resource.Id.rbPass);
                Fail = core.FindViewById<RadioButton>(Resource.Id.rbFail);
                // Fail enlarges the reason box to at least 250 pixels so a note can be written.
                // N/A and Pass shrink it back to no minimum height.
                switch (selectedOutcome)
                {
                    case 1:
                        reason.SetMinimumHeight(0);
                        if (NA != null)
                            NA.Checked = true;
                        break;
                    case 2:
                        reason.SetMinimumHeight(0);
                        Pass.Checked = true;
                        break;
                    case 3:
                        reason.SetMinimumHeight(250);
                        Fail.Checked = true;
                        break;
                }

                // Checks NA first, then Pass, and anything else counts as fail. The handler is
                // attached after the initial state is restored, so restoring the state does not
                // trigger it.
                core.FindViewById<RadioGroup>(Resource.Id.rdgOutcome).CheckedChange += delegate (object c, RadioGroup.CheckedChangeEventArgs e)
                {
                    if (NA != null && NA.Checked)
                    {
                        reason.SetMinimumHeight(0);
                        selectedOutcome = 1;
                    }
                    else if (Pass.Checked)
                    {
                        reason.SetMinimumHeight(0);
                        selectedOutcome = 2;
                    }
                    else
                    {
                        reason.SetMinimumHeight(250);
                        selectedOutcome = 3;
                    }
                };
            }
        }

        /// <summary>
        /// Hides the soft keyboard for the window that holds core, using context's input method
        /// service.
        /// </summary>
        private void DismissKeyboard()
        {
            var inputMethodManager = (Android.Views.InputMethods.InputMethodManager)context.GetSystemService(Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(core.WindowToken, 0);
        } 
    }
    /// <summary>
    /// Shows VehicleCheckLine items, letting each line fill in and listen to its own row view.
    /// </summary>
    public class VehicleCheckAdapter : BaseAdapter<VehicleCheckLine>
    {
        public VehicleCheckLine[] items;
        Activity context;
        MainActivity mainActivity;
        VehicleCheckLine[] VehicleCheckLines;
        public string User = "";
        public VehicleCheckAdapter(Activity context, VehicleCheckLine[] items)
        {
            this.context = context;
            this.items = items;
        }

        public VehicleCheckAdapter(MainActivity mainActivity, VehicleCheckLine[] vehicleCheckLines) : base()
        {
            this.mainActivity = mainActivity;
            VehicleCheckLines = vehicleCheckLines;
            context = mainActivity;
            items = vehicleCheckLines;
        }


        public override long GetItemId(int position)
        {
            return position;
        }
        public override VehicleCheckLine this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Length; }
        }

        /// <summary>
        /// Ignores convertView and inflates a new view every time. Reusing one would leave the
        /// previous line's handlers attached, still writing into that line.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            VehicleCheckLine item = items[position];

            View view = convertView;
            if (!item.useValueInputMode)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.LST_VehicleCheck, null);
            }
            else {
                view = context.LayoutInflater.Inflate(Resource.Layout.LST_VehicleCheckValues, null);
            }
            // After this call, edits to the view go straight into item, and the adapter keeps no
            // copy of them.
            item.initiate(view);
            return view;
        }

    }

    /// <summary>
    /// Expandable list over check groups. Group i's title comes from _listDataHeader[i], and its
    /// items and answers come from _listDataChild[i], so both lists must line up index for index.
    /// </summary>
    internal class VehicleCheckExpandableAdapter : BaseExpandableListAdapter
    {
        private Activity _context;
        private List<string> _listDataHeader; // header titles

        // child data in format of header title, child title
        public List<VechicleCheckin> _listDataChild;

        public VehicleCheckExpandableAdapter(Activity context, List<string> listDataHeader, List<VechicleCheckin> listChildData)
        {
            this._context = context;
            this._listDataHeader = listDataHeader;
            this._listDataChild = listChildData;
        }

        /// <summary>
        /// Counted from the header list alone, so _listDataChild needs at least as many entries.
        /// </summary>
        public override int GroupCount
        {
            get { return _listDataHeader.Count; }
        }

        public override bool HasStableIds
        {
            get { return false; }
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        /// <summary>
        /// A group's children are the check definitions in Childs, not the answers in Values.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            return _listDataChild[groupPosition].Childs.Count;
        }

        /// <summary>
        /// Inflates a new view on every call and captures result in closures. Edits therefore
        /// update, create or remove the entry in categoryHeader.Values that belongs to this item.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            var categoryHeader = _listDataChild[groupPosition];
            var checkItem = categoryHeader.Childs[childPosition];
            // Finds the answer already stored for this check item, or null if it has not been
            // answered yet. Only the first match is used.
            var result = categoryHeader.Values.Where(x => x.VCD_VCLMN == checkItem.VCLMN).FirstOrDefault();
            if (checkItem.InputType == (int)VanLogikVehicleCheckList.InputTypes.Boolean) 
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.LST_VehicleCheck, null);
                var Pass = convertView.FindViewById<RadioButton>(Resource.Id.rbPass);
                var Fail = convertView.FindViewById<RadioButton>(Resource.Id.rbFail);
                var reason = convertView.FindViewById<EditText>(Resource.Id.txtReason);
                if (result != null)
                {
                    reason.Text = result.VCD_ChekDescriptionNotes;
                }
                else
                {
                    // A required item with a default but no answer gets one on first display. For
                    // example, DefaultValue "true" adds an entry with VCD_YN true, and the row
                    // shows Pass. Convert.ToBoolean accepts only "true" or "false", in any case.
                    if (checkItem.IsRequired &&
                        !string.IsNullOrWhiteSpace(checkItem.DefaultValue))
                    {
                        result = new VanLogikCheckResultItem
                        {
                            VCD_VCLMN = checkItem.VCLMN,
                            VCD_YN = Convert.ToBoolean(checkItem.DefaultValue)
                        };
                        categoryHeader.Values.Add(result);
                    }
                }

                // Attached after the stored notes are placed in the box, so loading them creates
                // or changes nothing. Notes typed before any outcome is chosen create an entry
                // that holds only notes.
                reason.TextChanged += (c, e) =>
                {
                    if (result == null)
                    {
                        result = new VanLogikCheckResultItem
                        {
                            VCD_VCLMN = checkItem.VCLMN,
                        };
                        categoryHeader.Values.Add(result);
                    }
                    result.VCD_ChekDescriptionNotes = reason.Text;
                };
                if (result != null)
                {
                    if (result.VCD_YN == true)
                    {
                        reason.SetMinimumHeight(0);
                        Pass.Checked = true;
                    }
                    else if (result.VCD_YN == false)
                    {
                        reason.SetMinimumHeight(250);
                        Fail.Checked = true;
                    }

                }

                // Creates the entry on first choice. Any change that leaves Pass unchecked records
                // false and enlarges the notes box.
                convertView.FindViewById<RadioGroup>(Resource.Id.rdgOutcome).CheckedChange += delegate (object c, RadioGroup.CheckedChangeEventArgs e)
                {
                    if (result == null)
                    {
                        result = new VanLogikCheckResultItem
                        {
                            VCD_VCLMN = checkItem.VCLMN,
                        };
                        categoryHeader.Values.Add(result);
                    }
                    if (Pass.Checked)
                    {
                        reason.SetMinimumHeight(0);
                        result.VCD_YN = true;
                    }
                    else
                    {
                        reason.SetMinimumHeight(250);
                        result.VCD_YN = false;
                    }
                };
            }
            else if (checkItem.InputType == (int)VanLogikVehicleCheckList.InputTypes.String)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.LST_VehicleCheckValues, null);
                var reason = (EditText)convertView.FindViewById(Resource.Id.txtReason);
                // Attached before the stored value is placed in the box, so that assignment fires
                // this handler and rewrites the same value. Clearing the box removes the entry:
                // typing "12" and then deleting it leaves no entry in Values, and the next
                // keystroke creates a fresh one.
                reason.TextChanged += (sender, e) =>
                {
                    if (result == null)
                    {
                        result = new VanLogikCheckResultItem
                        {
                            VCD_VCLMN = checkItem.VCLMN,
                        };
                        categoryHeader.Values.Add(result);
                    }
                    result.VCD_Value = e.Text.ToString();
                    if (string.IsNullOrWhiteSpace(result.VCD_Value))
                    {
                        categoryHeader.Values.Remove(result);
                        result = null;
                    }
                };
                if (result != null)
                    reason.Text = result.VCD_Value;
                else
                {
                    if (checkItem.IsRequired &&
                        !string.IsNullOrWhiteSpace(checkItem.DefaultValue))
                    {
                        result = new VanLogikCheckResultItem
                        {
                            VCD_VCLMN = checkItem.VCLMN,
                            VCD_Value = checkItem.DefaultValue,
                        };
                        categoryHeader.Values.Add(result);
                        reason.Text = result.VCD_Value;
                    }
                }
            }

            // Required items get a trailing asterisk, so "Tyres" shows as "Tyres*".
            var txtCheck = (TextView)convertView.FindViewById(Resource.Id.txtCheck);
            txtCheck.Text = checkItem.IsRequired ? checkItem.CheckText + "*" : checkItem.CheckText;
            return convertView;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return _listDataHeader[groupPosition];
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            string headerTitle = (string)GetGroup(groupPosition);
            // Only the title changes between groups, so a recycled header view is reused as it is.
            convertView = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.LST_VehicleCheckHeader, null);
            var txtGroupName = (TextView)convertView.FindViewById(Resource.Id.txtGroupName);
            txtGroupName.Text = headerTitle;
            return convertView;
        }
        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }
    }
    /// <summary>
    /// One check group: a header, its check items in Childs, and the answers collected by
    /// VehicleCheckExpandableAdapter in Values, which starts empty.
    /// </summary>
    public class VechicleCheckin
    {
        public string Header { get; set; }
        public List<VanLogikVehicleCheckList> Childs { get; set; }
        public List<VanLogikCheckResultItem> Values { get; set; } = new List<VanLogikCheckResultItem>();
    }
}
