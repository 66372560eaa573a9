/*
 * Shows message items as rows with text, sender and time. Rows whose sender matches User get a
 * white background, and all other rows are tinted, so the current user's own messages stand out.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using WeldaVo.Lanvelio;
using VanLogik_POD;

namespace VanLogik_POD
{
    public class MessageListAdapter : BaseAdapter<VanLogikMessageItem>
    {
        VanLogikMessageItem[] items;
        Activity context;
        MainActivity mainActivity;
        VanLogikMessageItem[] MessageItems;
        /// <summary>
        /// Compared with each message's OMMessageBy in GetView. While it stays empty, every message
        /// with a non-empty sender is tinted.
        /// </summary>
        public string User = "";
        public MessageListAdapter(Activity context, VanLogikMessageItem[] items)
        {
            this.context = context;
            this.items = items;
        }

        public MessageListAdapter(MainActivity mainActivity, VanLogikMessageItem[] messageItems) : base()
        {
            this.mainActivity = mainActivity;
            MessageItems = messageItems;
            context = mainActivity;
            items = messageItems;
        }


        public override long GetItemId(int position)
        {
            return position;
        }
        public override VanLogikMessageItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Length; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            VanLogikMessageItem item = items[position];

            View view = convertView;
            // A recycled row is refilled in place. The background is set in both branches below,
            // so it never keeps the previous message's colour.
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.LST_Message, null);
            view.FindViewById<TextView>(Resource.Id.txtMessage).Text = item.OMMessage.ToString();
            view.FindViewById<TextView>(Resource.Id.txtMessageBy).Text = item.OMMessageBy.ToString();
            // "HH" is the 24-hour clock. A message at 14:05 on 3 March shows as "03/03 14:05".
            view.FindViewById<TextView>(Resource.Id.txtMessageDate).Text = item.OMMessageTime.ToString("dd/MM HH:mm");

            // Plain ordinal string equality, so case matters: "DRIVER1" and "driver1" count as
            // different senders.
            if (item.OMMessageBy.ToString() == User.ToString())
                view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_message).SetBackgroundColor(Color.ParseColor("#ffffff"));
            else
                view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_message).SetBackgroundColor(Color.ParseColor("#fdffe8"));


            return view;
        }

    }

}
