/*
 * Base for activities that fixes the order of setup steps. Subclasses fill in each step and supply
 * the layout resource through layoutID. The base class picks the font context and runs the steps
 * in sequence.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace WeldaVo
{
    [Activity(Label = "baseActivity")]
    public abstract class baseActivity : Activity, IAndroidActivityDefaults
    {
        /// <summary>
        /// Must hold a valid layout resource ID by the time SetContentView runs in OnCreate.
        /// </summary>
        public int layoutID;
        public abstract void createAndLoadDirectories();
        public abstract void loadImageViews();
        public abstract void loadTextViews();
        public abstract void loadEditTexts();
        public abstract void loadButtons();
        public abstract void loadListings();
        public abstract void getData();

        /// <summary>
        /// Runs before OnCreate. When StaticVariables.UseLeagueFont is set, the base context is
        /// wrapped with Calligraphy, so views inflated later pick up its font handling.
        /// </summary>
        protected override void AttachBaseContext(Context newBase)
        {
            if (StaticVariables.UseLeagueFont)
            {
                base.AttachBaseContext(ChrisJenx.Calligraphy.CalligraphyContextWrapper.Wrap(newBase));
            }
            else
            {
                base.AttachBaseContext(newBase);
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Directories and data are set up before the layout is set, so getData can still set
            // layoutID.
            createAndLoadDirectories();


            getData();


            SetContentView(layoutID);

            
            // These loaders run only after SetContentView, so the layout's views exist by the time
            // they run.
            loadListings();
            loadImageViews();
            loadTextViews();
            loadEditTexts();
            loadButtons();
        }
    }
}
