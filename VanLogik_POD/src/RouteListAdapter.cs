/*
 * Shows routes as rows with area code and description, coloured by assignment. Unassigned routes
 * are white. Assigned routes are green when ShowAllRoutes is off. When ShowAllRoutes is on, an
 * assigned route is green if its driver is StaticVariables.UserID and red otherwise. Every path
 * sets a colour, so a recycled row never keeps an earlier route's shading.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using WeldaVo.Lanvelio;
using VanLogik_POD;
using WeldaVo;

namespace VanLogik_POD
{
    public class RouteListAdapter : BaseAdapter<VanLogikRouteItem>
    {
        VanLogikRouteItem[] items;
        Activity context;
        MainActivity mainActivity;
        VanLogikRouteItem[] routeItems;
        public RouteListAdapter(Activity context, VanLogikRouteItem[] items)
        {
            this.context = context;
            this.items = items;
        }

        public RouteListAdapter(MainActivity mainActivity, VanLogikRouteItem[] routeItems) : base()
        {
            this.mainActivity = mainActivity;
            this.routeItems = routeItems;
            context = mainActivity;
            items = routeItems;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
        public override VanLogikRouteItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Length; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            VanLogikRouteItem item = items[position];

            View view = convertView;
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.LST_Route, null);
            view.FindViewById<TextView>(Resource.Id.txtArea).Text = item.DAAreaCode.ToString();
            view.FindViewById<TextView>(Resource.Id.txtDescription).Text = item.DAAreaDescription.ToString();
            // Worked case with UserID 7 and ShowAllRoutes on: AssignedDriverID 5 gives red.
            // AssignedDriverID 0 with DriverID 7 gives green. AssignedDriverID 0 with DriverID 3
            // gives red.
            if (item.IsAssigned == true)
            {
                // With ShowAllRoutes off, any assigned route is green, whoever it is assigned to.
                if (StaticVariables.ShowAllRoutes == true)
                {
                    // A positive AssignedDriverID takes precedence. Zero or a negative value falls
                    // back to DriverID.
                    if (item.AssignedDriverID > 0)
                    {
                        // The else-if tests the exact opposite condition, so exactly one of the
                        // two colours is applied.
                        if (item.AssignedDriverID != StaticVariables.UserID)
                        {
                            view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_route).SetBackgroundColor(Color.ParseColor("#ffa0a0"));
                        }
                        else if (item.AssignedDriverID == StaticVariables.UserID)
                        {
                            view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_route).SetBackgroundColor(Color.ParseColor("#96ffb7"));
                        }
                    }
                    else
                    {
                        if (item.DriverID != StaticVariables.UserID)
                        {
                            view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_route).SetBackgroundColor(Color.ParseColor("#ffa0a0"));
                        }
                        else if (item.DriverID == StaticVariables.UserID)
                        {
                            view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_route).SetBackgroundColor(Color.ParseColor("#96ffb7"));
                        }
                    }
                }
                else
                    view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_route).SetBackgroundColor(Color.ParseColor("#96ffb7"));
            }
            else
            {
                // Unassigned routes are white whether or not ShowAllRoutes is set.
                view.FindViewById<RelativeLayout>(Resource.Id.rl_lst_route).SetBackgroundColor(Color.ParseColor("#ffffff"));
            }
            return view;
        }

    }

}
