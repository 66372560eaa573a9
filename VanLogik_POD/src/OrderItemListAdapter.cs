/*
 * Shows an order's lines as rows with product, a one-based line number, quantity and split,
 * coloured red when the line is rejected. Tapping a row's reject label raises RejectClick with
 * that row's position. The owner subscribes to RejectClick and looks the line up in the same array
 * by that position.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using WeldaVo.Lanvelio;
using System;
using VanLogik_POD;

namespace VanLogik_POD
{

    public class OrderItemListAdapter : BaseAdapter<VanLogikDropItemLine>
    {
        VanLogikDropItemLine[] items;
        Activity context;
        MainActivity mainActivity;
        VanLogikDropItemLine[] orderLines;

        /// <summary>
        /// Receives the zero-based position of the tapped row, as stored in the reject label's tag.
        /// </summary>
        public delegate void RejectClicked(int pos);
        public event RejectClicked RejectClick;

        public OrderItemListAdapter(Activity context, VanLogikDropItemLine[] items)
        {
            this.context = context;
            this.items = items;
        }

        public OrderItemListAdapter(MainActivity mainActivity, VanLogikDropItemLine[] orderLines) : base()
        {
            this.mainActivity = mainActivity;
            this.orderLines = orderLines;
            context = mainActivity;
            items = orderLines;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
        public override VanLogikDropItemLine this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Length; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            VanLogikDropItemLine item = items[position];

            View view = convertView;
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.LST_Drop_Item, null);
            view.FindViewById<TextView>(Resource.Id.txtProduct).Text = item.Product.ToString();
            // position starts at zero, so the first line shows "1".
            view.FindViewById<TextView>(Resource.Id.txtItemCount).Text = Convert.ToString(position+1);
            view.FindViewById<TextView>(Resource.Id.txtQty).Text = item.Qty.ToString();
            // RejectClick needs a subscriber before any tap, because invoking an event with no
            // subscribers throws NullReferenceException. The handler receives the row position,
            // not an id: the row's current position, kept in the tag, as a recycled view keeps the
            // handler it was given when it was inflated.
            view.FindViewById<TextView>(Resource.Id.txtReject).Tag = position;
            // Attaching only when the view is newly inflated keeps one handler per view. Attaching
            // on every bind would stack handlers on recycled views and raise RejectClick several
            // times for one tap.
            if (convertView == null)
                view.FindViewById<TextView>(Resource.Id.txtReject).Click += (sender, e) => {
                    RejectClick((int)((TextView)sender).Tag);
                };

            view.FindViewById<TextView>(Resource.Id.txtSplit).Text = item.Split.ToString();

            // Both branches set the background, so a recycled row never keeps the previous line's
            // colour.
            if (item.Rejected == false)
                view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_item).SetBackgroundColor(Color.ParseColor("#ffffff"));
            else
                view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_item).SetBackgroundColor(Color.ParseColor("#ffa0a0"));


            return view;
        }

    }

}
