/*
 * Mirrors settings across two preference stores, named business and physical, each reached through
 * a content URI whose authority comes from a string resource. The constructor calls Init, which
 * opens each store and writes a test entry inside its own try block, setting that store's flag
 * only if the steps succeed. A store whose setup throws stays disabled and is skipped by every
 * read and write. Writes go to every working store, while reads try the business store first, then
 * the physical one, then return the caller's default.
 */
using Android.App;
using MvvmCross.Platform;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using static SolnoLor.Business.Droid.ContentProvider.SharedPrefsContentProvider;
using SolnoLor.Common.CustomPlugins;
using System;
using s = SolnoLor.Common.Helpers.GuCrossSettings;

namespace SolnoLor.Business.Droid.Plugins
{
    public class SharedPrefsPlugin : ISharedPrefs
    {
        AppsSharedPreferences _physPrefs;
        AppsSharedPreferences _businessPrefs;

        /// <summary>
        /// Each flag guards every access to its store, so a store that failed to open is never
        /// touched.
        /// </summary>
        bool _physInitialized = false;
        bool _businessInitialized = false;

        public SharedPrefsPlugin()
        {
            Init();
        }

        static ISettings AppSettings => s.Current;

        #region AppSharedPrefsContentProvider

        public void Init()
        {
            try
            {
                // Cleared first, so a repeated Init that fails partway does not leave the store
                // marked as working.
                _businessInitialized = false;
                var builder = Android.Net.Uri.Parse($"content://{Android.App.Application.Context.GetString(Resource.String.authority_business_sharedpreferences)}");
                _businessPrefs = new AppsSharedPreferences(Android.App.Application.Context, builder);
                // The test write exercises the store inside the try, so a provider that fails here
                // leaves the flag false instead of failing on later use.
                _businessPrefs.Edit().PutString("test", "test").Apply();
                _businessInitialized = true;
            }
            catch (Exception)
            {
                _businessInitialized = false;
                Mvx.Trace("Failed to initialise shared content provider");
            }

            // The physical store is set up independently, so it can work even when the business
            // store failed.
            try
            {
                _physInitialized = false;
                var builder = Android.Net.Uri.Parse($"content://{Android.App.Application.Context.GetString(Resource.String.authority_physical_sharedpreferences)}");
                _physPrefs = new AppsSharedPreferences(Android.App.Application.Context, builder);
                _physPrefs.Edit().PutString("test", "test").Apply();
                _physInitialized = true;
            }
            catch (Exception)
            {
                _physInitialized = false;
                Mvx.Trace("Failed to initialise shared content provider");
            }
        }

        /// <summary>
        /// The val argument is not read; it only fixes TType when calling. Returns true if either
        /// working store holds the key for that type.
        /// </summary>
        public bool ContainsKey<TType>(string name, TType val = default(TType))
        {
            return (_physInitialized && _physPrefs.ContainsKey<TType>(name)) || (_businessInitialized && _businessPrefs.ContainsKey<TType>(name));
        }

        public bool GetSharedVaue(string name, bool def)
        {
            // Example: if the business store lacks the key and the physical store holds true, this
            // returns true; if neither store has the key, def is returned.
            if (_businessInitialized && _businessPrefs.ContainsKey<bool>(name))
                return _businessPrefs.GetBoolean(name, def);
            if (_physInitialized && _physPrefs.ContainsKey<bool>(name))
                return _physPrefs.GetBoolean(name, def);
            return def;
        }

        public int GetSharedVaue(string name, int def)
        {
            if (_businessInitialized && _businessPrefs.ContainsKey<int>(name))
                return _businessPrefs.GetInt(name, def);
            if (_physInitialized && _physPrefs.ContainsKey<int>(name))
                return _physPrefs.GetInt(name, def);
            return def;
        }

        public string GetSharedVaue(string name, string def)
        {
            if (_businessInitialized && _businessPrefs.ContainsKey<string>(name))
                return _businessPrefs.GetString(name, def);
            if (_physInitialized && _physPrefs.ContainsKey<string>(name))
                return _physPrefs.GetString(name, def);
            return def;
        }

        /// <summary>
        /// The value is written to both working stores so they stay in step for later reads,
        /// whichever store answers them.
        /// </summary>
        public void SetSharedVaue(string name, bool val)
        {
            if (_businessInitialized)
                _businessPrefs.Edit().PutBoolean(name, val).Apply();
            if (_physInitialized)
                _physPrefs.Edit().PutBoolean(name, val).Apply();
        }

        public void SetSharedVaue(string name, int val)
        {
            if (_businessInitialized)
                _businessPrefs.Edit().PutInt(name, val).Apply();
            if (_physInitialized)
                _physPrefs.Edit().PutInt(name, val).Apply();
        }

        public void SetSharedVaue(string name, string val)
        {
            if (_businessInitialized)
                _businessPrefs.Edit().PutString(name, val).Apply();
            if (_physInitialized)
                _physPrefs.Edit().PutString(name, val).Apply();
        }

        #endregion
    }
}
