/*
 * Stores the host address and HTTPS flag in the app's default shared preferences and copies both
 * into StaticVariables, so other code can read them without a Context. Saving writes the address
 * and then the flag, committing each write synchronously. Reading loads both statics from storage
 * and returns the address, which is empty when nothing was saved.
 */
using Android.Preferences;
using System;
using Android.Content;

namespace WeldaVo
{
    public class AppPreferences
    {

        private ISharedPreferences mSharedPrefs;
        private ISharedPreferencesEditor mPrefsEditor;
        private Context mContext;

        private volatile Boolean gettingHostIP = false;

        public AppPreferences(Context context)
        {
            this.mContext = context;
            mSharedPrefs = PreferenceManager.GetDefaultSharedPreferences(mContext);
            // One editor is created per instance and reused for every later write.
            mPrefsEditor = mSharedPrefs.Edit();
        }

        public void saveHostIP(string key, bool isHTTPS)
        {
            mPrefsEditor.PutString(PREFERENCE_HostIP, key);
            mPrefsEditor.Commit();
            StaticVariables.hostIP = key;

            saveIsHttps(isHTTPS);
        }

        private void saveIsHttps(bool key)
        {
            mPrefsEditor.PutBoolean(PREFERENCE_IsHttps, key);
            mPrefsEditor.Commit();
            StaticVariables.IsHttps = key;
        }


        public string getHostIP(Context cont = null)
        {
            // Both statics are overwritten on every read; if no flag was saved, IsHttps becomes
            // false.
            StaticVariables.hostIP = mSharedPrefs.GetString(PREFERENCE_HostIP, "");
            StaticVariables.IsHttps = mSharedPrefs.GetBoolean(PREFERENCE_IsHttps, false);

            return mSharedPrefs.GetString(PREFERENCE_HostIP, "");
        }

        private static String PREFERENCE_HostIP = "PREFERENCE_HostIP";
        private static string PREFERENCE_IsHttps = "PREFERENCE_IsHttps";
    }
}
