/*
 * Shows a run's drops as list rows with drop number, description, address, invoice, order number
 * and delivery window, and wires each row's out-for-delivery button. GetView stores the row
 * position in the button's tag, so one shared click handler can find the right drop in items when
 * the button is tapped. The handler then passes that drop's address and contact details to
 * OutForDelivery, together with mainActivity.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using WeldaVo;
using WeldaVo.Lanvelio;
using VanLogik_POD.Classes;

namespace VanLogik_POD
{

    /// <summary>
    /// Lists a run's drops, coloured by DeliveryStatus: Available is white, Delivered is green and
    /// Failed is red.
    /// </summary>
    public class DropOrderListAdapter : BaseAdapter<VanLogikDropItem>
    {
        /// <summary>
        /// The array that GetView, the indexer, Count and the click handler all read.
        /// </summary>
        VanLogikDropItem[] items;
        Activity context;
        MainActivity mainActivity;
        VanLogikDropItem[] dropItems;
        PendingIntent sentIntent, deliveredIntent;
        TelephonyManager tm;
        SmsManager sm;
        public DropOrderListAdapter(Activity context, VanLogikDropItem[] items)
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// The only constructor that fills mainActivity, which the button handler passes to
        /// OutForDelivery.
        /// </summary>
        public DropOrderListAdapter(MainActivity mainActivity, VanLogikDropItem[] dropItems) : base()
        {
           
            this.mainActivity = mainActivity;
            this.dropItems = dropItems;
            context = mainActivity;
            items = dropItems;
        }
 

        public override long GetItemId(int position)
        {
            return position;
        }
        public override VanLogikDropItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Length; }
        }
       
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            VanLogikDropItem item = items[position];

            View view = convertView;
            // A recycled row arrives as convertView and is refilled in place. Every field below is
            // rewritten, so nothing from the previous drop is left showing.
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.LST_Drop, null);
            view.FindViewById<TextView>(Resource.Id.txtDrop).Text = "Drop: "+ item.ORDropNumber.ToString();
            view.FindViewById<TextView>(Resource.Id.txtItemCount).Text = item.SLDescription.ToString();
            view.FindViewById<TextView>(Resource.Id.txtAddress).Text ="Address: "+ item.SLDeliveryAddress.ToString();
            Button btnMarkAsOutForDelivery= view.FindViewById<Button>(Resource.Id.btnMarkAsOutForDelivery);

            // The tag is refreshed on every bind, so a recycled button points at the row it is
            // showing now, not the row it was inflated for.
            btnMarkAsOutForDelivery.Tag = position;
            // Removing the handler before adding it keeps exactly one subscription on a recycled
            // button. Without this, each rebind would add another, and one tap would send the
            // message several times.
            btnMarkAsOutForDelivery.Click-= BtnMarkAsOutForDelivery_Click;
            btnMarkAsOutForDelivery.Click += BtnMarkAsOutForDelivery_Click;

            String invoice = string.Empty;
            String ORReference= string.Empty;
            String deliveryFrom= string.Empty;
            String deliveryTo= string.Empty;
            // Invoice and order number may be null, and then show as empty text instead of
            // throwing.
            if (item.STInvoiceNum != null)
            {
                invoice = item.STInvoiceNum.ToString();
            }
            if (item.ORReference != null)
            {
                ORReference = item.ORReference.ToString();
            }
            // "hh:mm tt" is the 12-hour clock with a designator, so 14:30 shows as "02:30 PM".
            deliveryFrom = item.SLDeliveryTime.ToString("hh:mm tt");
            deliveryTo = item.SLDeliveryTimeTo.ToString("hh:mm tt");
            view.FindViewById<TextView>(Resource.Id.txtInvoice).Text = "Invoice Number: \r\n"+invoice+ 
                "\r\n\r\nOrderNumber: \r\n" + ORReference + 
                "\r\n\r\nDelivery Window: \r\n" + deliveryFrom+ 
                " \r\n"+ deliveryTo;

            // Only an available drop can show the out-for-delivery button, and only when the setting
            // allows sending the ETA by button. Delivered and failed drops always hide it.
            switch (item.DeliveryStatus)
            {
            case (int)VanLogikDropItem.DeliveryStatusLookup.Available:
                    view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_item).SetBackgroundColor(Color.ParseColor("#ffffff"));
                    if(StaticVariables.OutForDeliverySetting != null && StaticVariables.OutForDeliverySetting.IsSendETAViaButton)
                    {
                        btnMarkAsOutForDelivery.Visibility = ViewStates.Visible;
                    }
                break;
            case (int)VanLogikDropItem.DeliveryStatusLookup.Delivered:
                    view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_item).SetBackgroundColor(Color.ParseColor("#96ffb7"));
                    btnMarkAsOutForDelivery.Visibility = ViewStates.Gone;
                break;
            case (int)VanLogikDropItem.DeliveryStatusLookup.Failed:
                    view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_item).SetBackgroundColor(Color.ParseColor("#ffa0a0"));
                    btnMarkAsOutForDelivery.Visibility = ViewStates.Gone;
                break;
                }
           

            return view;
        }

        /// <summary>
        /// Returns without doing anything when OutForDelivery.CheckIfLocationEnable reports that
        /// location is off.
        /// </summary>
        private void BtnMarkAsOutForDelivery_Click(object sender, EventArgs e)
        {
            bool locationStatus = OutForDelivery.CheckIfLocationEnable(mainActivity);
            if (!locationStatus)
                return;
            // The sender's tag holds the row position set in GetView, so this looks up the drop in
            // the row that was tapped.
            VanLogikDropItem item = items[(int)((Button)sender).Tag];
            OutForDelivery.SendOutForDeliveryMessage(item.SLDeliveryAddress, item.ContactName, item.ContactEmailAddress,item.MobileNumber, mainActivity);
        }

       
    }

}
