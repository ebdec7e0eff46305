/*
 * Implements ISharedPrefs over two preference stores reached through content providers whose
 * authorities come from string resources. The constructor runs Init, which opens each store
 * separately and records success in a flag, so one store failing leaves the other usable. Reads
 * try the phys store first, then the business store, and fall back to the caller's default. Writes
 * go to every store that opened. If neither store opened, reads return the default and writes do
 * nothing.
 */
namespace SolnoLor.Client.Droid.Plugins
{
    using Android.App;
    using ContentProvider;
    using MvvmCross.Platform;
    using SolnoLor.Common.CustomPlugins;
    using System;
    using Uri = Android.Net.Uri;

    public class SharedPrefsPlugin : ISharedPrefs
    {
        public SharedPrefsPlugin()
        {
            Init();
        }

        private SharedPrefsContentProvider.AppsSharedPreferences _physPrefs;

        private SharedPrefsContentProvider.AppsSharedPreferences _businessPrefs;

        private bool _physInitialized;

        private bool _businessInitialized;

        private void Init()
        {
            // Each block clears its flag before trying, so any exception leaves that store marked
            // unusable; exceptions are traced through Mvx.Trace and not rethrown.
            try
            {
                _physInitialized = false;
                var phys = Uri.Parse($"content://{Application.Context.GetString(Resource.String.SharedContentPhys)}");
                _physPrefs = new SharedPrefsContentProvider.AppsSharedPreferences(Application.Context, phys);
                _physInitialized = true;
            }
            catch (Exception)
            {
                _physInitialized = false;
                Mvx.Trace("Failed to initialise shared content provider");
            }

            try
            {
                _businessInitialized = false;
                var business = Uri.Parse($"content://{Application.Context.GetString(Resource.String.SharedContentLegal)}");
                _businessPrefs = new SharedPrefsContentProvider.AppsSharedPreferences(Application.Context, business);
                _businessInitialized = true;
            }
            catch (Exception)
            {
                _businessInitialized = false;
                Mvx.Trace("Failed to initialise shared content provider");
            }
        }

        /// <summary>
        /// Passes default(TType) to each opened store's ContainsKey, checking phys first, and
        /// returns true if either store reports the key.
        /// </summary>
        public bool ContainsKey<TType>(string name, TType val = default(TType))
        {
            if (_physInitialized && _physPrefs.ContainsKey(name, default(TType))) return true;

            return _businessInitialized && _businessPrefs.ContainsKey(name, default(TType));
        }

        /// <summary>
        /// The phys store wins when both hold the key; the business store is read only when phys
        /// did not open or lacks the key. Example: a key only in business returns the business
        /// value, and a key in neither returns def.
        /// </summary>
        public bool GetSharedVaue(string name, bool def)
        {
            if (_physInitialized && _physPrefs.ContainsKey(name, false))
            {
                return _physPrefs.GetBoolean(name, def);
            }
            if (_businessInitialized && _businessPrefs.ContainsKey(name, false))
            {
                return _businessPrefs.GetBoolean(name, def);
            }
            return def;
        }

        public int GetSharedVaue(string name, int def)
        {
            if (_physInitialized && _physPrefs.ContainsKey(name, 0))
            {
                return _physPrefs.GetInt(name, def);
            }
            if (_businessInitialized && _businessPrefs.ContainsKey(name, 0))
            {
                return _businessPrefs.GetInt(name, def);
            }
            return def;
        }

        public string GetSharedVaue(string name, string def)
        {
            // A null typed as string selects the string form of ContainsKey; lookup order is the
            // same as in the other getters.
            if (_physInitialized && _physPrefs.ContainsKey<string>(name, null))
            {
                return _physPrefs.GetString(name, def);
            }
            if (_businessInitialized && _businessPrefs.ContainsKey<string>(name, null))
            {
                return _businessPrefs.GetString(name, def);
            }
            return def;
        }

        /// <summary>
        /// Writes the same value to each opened store, so later reads from either store agree.
        /// </summary>
        public void SetSharedVaue(string name, bool val)
        {
            if (_physInitialized)
            {
                _physPrefs.Edit().PutBoolean(name, val).Apply();
            }
            if (_businessInitialized)
            {
                _businessPrefs.Edit().PutBoolean(name, val).Apply();
            }
        }

        /// <summary>
        /// Same write pattern for int values: each opened store gets the value.
        /// </summary>
        public void SetSharedVaue(string name, int val)
        {
            if (_physInitialized)
            {
                _physPrefs.Edit().PutInt(name, val).Apply();
            }
            if (_businessInitialized)
            {
                _businessPrefs.Edit().PutInt(name, val).Apply();
            }
        }

        /// <summary>
        /// Same write pattern for string values: each opened store gets the value.
        /// </summary>
        public void SetSharedVaue(string name, string val)
        {
            if (_physInitialized)
            {
                _physPrefs.Edit().PutString(name, val).Apply();
            }
            if (_businessInitialized)
            {
                _businessPrefs.Edit().PutString(name, val).Apply();
            }
        }
    }
}
