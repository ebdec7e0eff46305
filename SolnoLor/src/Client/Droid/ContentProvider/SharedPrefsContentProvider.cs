using Android.Content;
using Android.Database;
using Android.Net;
using MvvmCross.Platform;
using System;

namespace SolnoLor.Client.Droid.ContentProvider
{
    [global::Android.Runtime.Register("solnolor.client.droid.contentprovider.SharedPrefsContentProvider")]
    [ContentProvider(new[] { "solnolor.client.droid.sharedprefs" })]
    public class SharedPrefsContentProvider : Android.Content.ContentProvider
    {
        // Null until Init has run in this process; Init fills it from a string resource.
        public static string PREFFERENCE_AUTHORITY;
        public static Android.Net.Uri BASE_URI;
        private const string TYPE = "type";
        private const string KEY = "key";
        private const string INT_TYPE = "integer";
        private const string LONG_TYPE = "long";
        private const string FLOAT_TYPE = "float";
        private const string BOOLEAN_TYPE = "boolean";
        private const string STRING_TYPE = "string";
        // Match returns this code for any two-segment path under the authority; every other URI
        // gives -1, the no-match code passed to the matcher.
        private const int MATCH_DATA = 65536; //The URI Matcher constant value
        private static Android.Content.UriMatcher matcher;
        // Rebuilds all three static fields on every call. Because the authority comes from a
        // resource, it has to equal the authority this provider is registered under, or Match
        // fails for the URIs it receives.
        private static void Init(Android.Content.Context context)
        {
            PREFFERENCE_AUTHORITY = context.GetString(Resource.String.pref_authority);
            matcher = new Android.Content.UriMatcher(-1);
            matcher.AddURI(PREFFERENCE_AUTHORITY, "*/*", MATCH_DATA);
            BASE_URI = Android.Net.Uri.Parse("content://" + PREFFERENCE_AUTHORITY);
        }

        // Static state is initialised only once per process; returning true reports that the
        // provider loaded.
        public override bool OnCreate()
        {
            if (matcher == null)
            {
                Init(Context);
            }
            return true;
        }

        // Returns the same single-item MIME type for every URI, whatever key or type it names.
        public override string GetType(Android.Net.Uri uri)
        {
            return "vnd.android.cursor.item/vnd." + PREFFERENCE_AUTHORITY + ".item";
        }

        // Clears every preference in the file, not just the key in the URI, and commits
        // synchronously. It returns 0 however many entries were removed, and throws for a URI
        // outside the two-segment pattern.
        public override int Delete(Android.Net.Uri uri, string selection, string[] selectionArgs)
        {
            var match = matcher.Match(uri);
            if (match == MATCH_DATA)  // Таблица соответствует пути
            {
                Context.ApplicationContext.GetSharedPreferences("phys_prefs", FileCreationMode.Private).Edit().Clear().Commit();
            }
            else
            {
                throw new Exception("Unsupported uri " + uri);
            }
            return 0;
        }

        // Writes all entries of values through one editor. The URI's segments are not read, so
        // Editor sends placeholder segments. A non-matching URI is ignored rather than rejected,
        // and null is returned either way.
        public override Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
        {
            var match = matcher.Match(uri);
            if (match == MATCH_DATA)  // Таблица соответствует пути
            {
                ISharedPreferencesEditor edit = Context.ApplicationContext.GetSharedPreferences("phys_prefs", FileCreationMode.Private).Edit();
                foreach (string key in values.KeySet())
                {
                    var value = values.Get(key);
                    // A null entry, as Editor.Remove puts, deletes the key; other entries are
                    // stored by their Java boxed type, and types with no branch here, such as
                    // Double, are skipped.
                    if (value == null)
                    {
                        edit.Remove(key);
                    }
                    if (value is Java.Lang.String)
                    {
                        edit.PutString(key, (string)value);
                    }
                    if (value is Java.Lang.Boolean)
                    {
                        edit.PutBoolean(key, (bool)value);
                    }
                    if (value is Java.Lang.Integer)
                    {
                        edit.PutInt(key, (int)value);
                    }
                    if (value is Java.Lang.Long)
                    {
                        edit.PutLong(key, (long)value);
                    }
                    if (value is Java.Lang.Float)
                    {
                        edit.PutFloat(key, (float)value);
                    }
                }
                // Apply updates the in-memory preferences at once and writes them to disk in the
                // background.
                edit.Apply();  // Подтверждение
            }
            return null;
        }

        public override ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            MatrixCursor cursor = null;
            var match = matcher.Match(uri);
            if (match == MATCH_DATA)
            {
                var key = uri.PathSegments[0];
                var type = uri.PathSegments[1];
                cursor = new MatrixCursor(new String[] { key });
                var mPrefs = Context.ApplicationContext.GetSharedPreferences("phys_prefs", FileCreationMode.Private);
                // Presence is checked before the type branch, so a row is only added for keys that
                // are stored.
                if (!mPrefs.Contains(key))
                {
                    return cursor;
                }
                MatrixCursor.RowBuilder row = cursor.NewRow();
                if (type.Equals(STRING_TYPE))  // Если тип строковый
                {
                    var value = mPrefs.GetString(key, null);
                    row.Add(value.ToString());
                }
                else if (type.Equals(BOOLEAN_TYPE)) // Если тип логический
                {
                    var value = mPrefs.GetBoolean(key, false);
                    row.Add(new Java.Lang.Boolean(value));
                }
                else if (type.Equals(LONG_TYPE))  // Если тип - длинное целое
                {
                    var value = mPrefs.GetLong(key, 0);
                    row.Add(new Java.Lang.Long(value));
                }
                else if (type.Equals(INT_TYPE))  // Если тип целочисленный
                {
                    var value = mPrefs.GetInt(key, 0);
                    row.Add(new Java.Lang.Integer(value));
                }
                else if (type.Equals(FLOAT_TYPE))  // Если тип дробный
                {
                    var value = mPrefs.GetFloat(key, 0);
                    row.Add(new Java.Lang.Float(value));
                }
                else  // Если тип не определен программистом
                {
                    throw new Exception("Unsupported type " + uri);
                }
            }
            else
            {
                throw new Exception("Unsupported uri " + uri);
            }
            return cursor;
        }

        // Updates are refused; all writes go through Insert.
        public override int Update(Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs)
        {
            throw new NotSupportedException();
        }

        // Shared pattern of the Get*Value readers: take column 0 of the first row, fall back to
        // def on a null or empty cursor, and close any non-null cursor they are given.
        private static string GetStringValue(ICursor cursor, string def)
        {
            if (cursor == null)
            {
                return def;
            }
            string result = def;
            if (cursor.MoveToFirst())
            {
                result = cursor.GetString(0);
            }
            cursor.Close();
            return result;
        }

        // A string column counts as true only when it equals "true" exactly (case-sensitive); an
        // integer column counts as true above zero, e.g. 1 gives true and 0 gives false; any other
        // column type leaves def.
        private static bool GetBooleanValue(ICursor cursor, bool def)
        {
            if (cursor == null)
            {
                return def;
            }
            var result = def;
            if (cursor.MoveToFirst())
            {
                var type = cursor.GetType(0);
                if (type == FieldType.String)
                {
                    result = cursor.GetString(0) == "true";
                }
                if (type == FieldType.Integer)
                {
                    result = cursor.GetInt(0) > 0;
                }
            }
            cursor.Close();
            return result;
        }

        // A zero-row cursor, as Query returns for a missing key, yields def here and in the long
        // and float readers below.
        private static int GetIntValue(ICursor cursor, int def)
        {
            if (cursor == null)
            {
                return def;
            }
            var result = def;
            if (cursor.MoveToFirst())
            {
                result = cursor.GetInt(0);
            }
            cursor.Close();
            return result;
        }

        private static long GetLongValue(ICursor cursor, long def)
        {
            if (cursor == null)
            {
                return def;
            }
            var result = def;
            if (cursor.MoveToFirst())
            {
                result = cursor.GetLong(0);
            }
            cursor.Close();
            return result;
        }

        private static float GetFloatValue(ICursor cursor, float def)
        {
            if (cursor == null)
            {
                return def;
            }
            var result = def;
            if (cursor.MoveToFirst())
            {
                result = cursor.GetFloat(0);
            }
            cursor.Close();
            return result;
        }

        // Buffers puts in one ContentValues and sends them all to the provider in a single Insert
        // when Apply or Commit is called; nothing is written before then.
        public class Editor
        {
            private Context context;
            private Android.Net.Uri _baseUri;
            /// <summary>
            /// Kept after Apply, so a second Apply sends the same entries again together with any
            /// new ones.
            /// </summary>
            private ContentValues values = new ContentValues();

            public Editor(Context context, Android.Net.Uri baseUri)
            {
                this.context = context;
                _baseUri = baseUri;
            }

            /// <summary>
            /// Exceptions from the insert are caught and not passed on, so Apply returns normally
            /// even when the write did not happen.
            /// </summary>
            public void Apply()
            {
                try
                {
                    // The literal "key" and "type" segments only make the URI match the
                    // two-segment pattern; the provider reads the real keys from values.
                    context.ContentResolver.Insert(GetContentUri(context, KEY, TYPE), values);
                }
                catch (Exception)
                {

                }
            }

            /// <summary>
            /// Init runs only while BASE_URI is still null in this process; the URI itself is built
            /// from the baseUri given to the constructor.
            /// </summary>
            private Android.Net.Uri GetContentUri(Context context, string key, string type)
            {
                if (SharedPrefsContentProvider.BASE_URI == null)
                {
                    SharedPrefsContentProvider.Init(context);
                }
                return _baseUri.BuildUpon().AppendPath(key).AppendPath(type).Build();
            }

            /// <summary>
            /// Behaves exactly like Apply; there is no separate synchronous path.
            /// </summary>
            public void Commit()
            {
                Apply();
            }

            public Editor PutString(string key, string value)
            {
                // A null string is stored as an empty string rather than removing the key; Remove
                // does the removal.
                values.Put(key, value ?? string.Empty);
                return this;
            }

            public Editor PutLong(string key, long value)
            {
                values.Put(key, value);
                return this;
            }

            public Editor PutBoolean(string key, bool value)
            {
                values.Put(key, value);
                return this;
            }

            public Editor PutInt(string key, int value)
            {
                values.Put(key, value);
                return this;
            }

            public Editor PutFloat(string key, float value)
            {
                values.Put(key, value);
                return this;
            }

            /// <summary>
            /// Puts a null entry, which the provider's Insert turns into a removal once the editor
            /// is applied; until then nothing changes.
            /// </summary>
            public void Remove(string key)
            {
                values.PutNull(key);
            }

            /// <summary>
            /// Acts at once, unlike the puts: it deletes the whole file's contents through the
            /// provider, and pending values stay buffered for a later Apply.
            /// </summary>
            public void Clear()
            {
                context.ContentResolver.Delete(GetContentUri(context, KEY, TYPE), null, null);
            }
        }

        // Each read is its own Query to the provider, so it reflects the file at that moment;
        // nothing is cached in this class.
        public class AppsSharedPreferences
        {   // Полная аналогия стандартному классу android.content.SharedPreferences
            private Context context;
            private Android.Net.Uri _baseUri;
            private bool initialised = false;

            public AppsSharedPreferences(Context context, Android.Net.Uri baseUri)
            {
                this.context = context;
                _baseUri = baseUri;
            }

            public Editor Edit()
            {
                return new Editor(context, _baseUri);
            }

            /// <summary>
            /// Calls Init once per instance, tracked by initialised, even when the static state
            /// already exists.
            /// </summary>
            private Android.Net.Uri GetContentUri(Context context, string key, string type)
            {
                if (!initialised)
                {
                    SharedPrefsContentProvider.Init(context);
                    initialised = true;
                }
                return _baseUri.BuildUpon().AppendPath(key).AppendPath(type).Build();
            }

            /// <summary>
            /// Each getter names its type in the URI, so the provider reads the value with the
            /// matching SharedPreferences getter; def is returned when the key is absent.
            /// </summary>
            public string GetString(string key, string def)
            {
                return GetStringValue(context.ContentResolver.Query(GetContentUri(context, key, STRING_TYPE), null, null, null, null), def);
            }

            public long GetLong(string key, long def)
            {
                return GetLongValue(context.ContentResolver.Query(GetContentUri(context, key, LONG_TYPE), null, null, null, null), def);
            }

            public float GetFloat(string key, float def)
            {
                return GetFloatValue(context.ContentResolver.Query(GetContentUri(context, key, FLOAT_TYPE), null, null, null, null), def);
            }

            public bool GetBoolean(string key, bool def)
            {
                return GetBooleanValue(context.ContentResolver.Query(GetContentUri(context, key, BOOLEAN_TYPE), null, null, null, null), def);
            }

            public int GetInt(string key, int def)
            {
                return GetIntValue(context.ContentResolver.Query(GetContentUri(context, key, INT_TYPE), null, null, null, null), def);
            }

            /// <summary>
            /// Chooses the type segment from the runtime type of val: string or null gives
            /// "string", int gives "integer", bool gives "boolean". For example,
            /// ContainsKey&lt;int&gt;("volume") passes 0 and queries /volume/integer. Any other
            /// type, such as long or float, runs no query and returns false. A non-empty cursor
            /// means the provider found the key; any exception is traced and reported as false.
            /// </summary>
            public bool ContainsKey<TType>(string key, TType val = default(TType))
            {
                try
                {
                    var result = false;
                    // default(string) is null, so ContainsKey<string>(key) with no value takes
                    // this branch.
                    if (val is string || val == null)
                    {
                        var cursor = context.ContentResolver.Query(GetContentUri(context, key, STRING_TYPE), null, null, null, null);
                        if (cursor != null)
                        {
                            if (cursor.Count > 0)
                            {
                                result = true;
                            }
                            cursor.Close();
                        }
                    }
                    if (val is int)
                    {
                        var cursor = context.ContentResolver.Query(GetContentUri(context, key, INT_TYPE), null, null, null, null);
                        if (cursor != null)
                        {
                            if (cursor.Count > 0)
                            {
                                result = true;
                            }
                            cursor.Close();
                        }
                    }
                    if (val is bool)
                    {
                        var cursor = context.ContentResolver.Query(GetContentUri(context, key, BOOLEAN_TYPE), null, null, null, null);
                        if (cursor != null)
                        {
                            if (cursor.Count > 0)
                            {
                                result = true;
                            }
                            cursor.Close();
                        }
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    Mvx.Trace(ex.Message);
                    return false;
                }
            }
        }
    }
}
