/*
 * Exposes the app's default shared preferences through a content provider, so callers read and
 * write them with ContentResolver URIs of the form base/key/type. AppsSharedPreferences builds a
 * query URI for each typed getter. The provider's Query answers with a one-column cursor holding
 * at most one row, and a static helper reads column 0 and closes the cursor. Editor batches
 * changes in a ContentValues and sends them in one Insert, where a null value becomes a removal,
 * while Clear issues a Delete that wipes all preferences. The static authority, base URI and
 * matcher are shared state that Init sets before the provider or a client builds or matches a URI.
 */
using System;

namespace SolnoLor.Business.Droid.ContentProvider
{
    using Android.Net;
    using Android.Content;
    using Android.Database;

    using System.Collections.Generic;
    using Android.Preferences;

    [global::Android.Runtime.Register("solnolor.business.droid.contentprovider.SharedPrefsContentProvider")]
    [ContentProvider(new[] { "solnolor.business.droid.sharedprefs" })]
    public class SharedPrefsContentProvider : Android.Content.ContentProvider
    {
        // Set by Init from a string resource; null until Init has run.
        public static string PREFFERENCE_AUTHORITY;
        public static Uri BASE_URI;
        
        const string TYPE = "type";
        const string KEY = "key";
        const string INT_TYPE = "integer";
        const string LONG_TYPE = "long";
        const string FLOAT_TYPE = "float";
        const string BOOLEAN_TYPE = "boolean";
        const string STRING_TYPE = "string";
        // Code UriMatcher returns for a two-segment path; any other path gives NoMatch, and then
        // Delete and Query throw while Insert does nothing.
        const int MATCH_DATA = 65536;
        // Created by Init; OnCreate relies on it being null to run Init once per process.
        static UriMatcher matcher;

        // call on first process
        static void Init(Context context)
        {
            // Each call rebuilds the matcher and both URIs from the same resource, so repeated
            // calls replace the shared statics with equal values.
            PREFFERENCE_AUTHORITY = context.GetString(Resource.String.prefServer);
            matcher = new UriMatcher(UriMatcher.NoMatch);
            // Each '*' accepts exactly one path segment, so this matches the key/type layout used
            // by both client classes.
            matcher.AddURI(PREFFERENCE_AUTHORITY, "*/*", MATCH_DATA);
            BASE_URI = Uri.Parse("content://" + PREFFERENCE_AUTHORITY);
        }

        public override bool OnCreate()
        {
            // Sets up the statics in the process that hosts the provider, before any Insert, Query
            // or Delete reaches it.
            if (matcher == null)
                Init(this.Context);
            return true;
        }

        public override string GetType(Uri uri)
        {
            // The uri is ignored; every URI reports the same single-item MIME type built from the
            // authority.
            return "vnd.android.cursor.item/vnd." + PREFFERENCE_AUTHORITY +".item";
        }

        public override int Delete(Uri uri, string selection, string[] selectionArgs)
        {
            int match = matcher.Match(uri);
            if (match == MATCH_DATA)
            {
                // The selection arguments are ignored: any matching URI clears every preference
                // and commits synchronously, and 0 is returned however many keys were removed.
                PreferenceManager.GetDefaultSharedPreferences(this.Context.ApplicationContext).Edit().Clear().Commit();
            }
            else
            {
                throw new System.Exception("Unsupported uri " + uri);
            }
            return (0);
        }

        public override Uri Insert(Uri uri, ContentValues values)
        {
            int match = matcher.Match(uri);
            if (match == MATCH_DATA)
            {
                var editor = PreferenceManager.GetDefaultSharedPreferences(this.Context.ApplicationContext).Edit();
                // Only the values are used; the key and type path segments are ignored. Each entry
                // is dispatched on its boxed Java type, and the checks exclude each other, so at
                // most one branch runs. A null value, as sent by Editor.Remove, deletes the key; a
                // type outside the five listed, such as Double, is skipped without error.
                foreach (var key in values.KeySet())
                {
                    Java.Lang.Object value = values.Get(key);
                    if (value == null)
                    {
                        editor.Remove(key);
                    }
                    if (value is Java.Lang.String)
                    {
                        editor.PutString(key, (string)value);
                    }
                    if (value is Java.Lang.Boolean)
                    {
                        editor.PutBoolean(key, (bool)value);
                    }
                    if (value is Java.Lang.Integer)
                    {
                        editor.PutInt(key, (int)value);
                    }
                    if (value is Java.Lang.Long)
                    {
                        editor.PutLong(key, (long)value);
                    }
                    if (value is Java.Lang.Float)
                    {
                        editor.PutFloat(key, (float)value);
                    }
                }
                // Apply updates the in-memory preferences at once and writes to disk in the
                // background; a non-matching URI skips all writes, and null is returned in both
                // cases.
                editor.Apply();
            }
            return (null);
        }

        public override ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            MatrixCursor matrixCursor = null;
            var match = matcher.Match(uri);
            if (match == MATCH_DATA)
            {
                // Segment 0 is the key and segment 1 the requested type; for example,
                // base/count/integer asks for the int stored under 'count'.
                var key = uri.PathSegments[0];
                var type = uri.PathSegments[1];
                // The single column is named after the key; readers only use column index 0.
                matrixCursor = new MatrixCursor(new string[] { key });
                ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this.Context.ApplicationContext);
                try
                {
                    // An absent key yields an empty cursor, which the Get*Value helpers turn into
                    // their default.
                    if (!sharedPreferences.Contains(key))
                        return matrixCursor;

                    // NewRow appends the row at once, so from here on the cursor holds one row
                    // even if reading the value throws, and the catch below returns that row with
                    // a null value. A caller that only tests Count therefore learns whether the
                    // key exists, whatever its stored type.
                    var row = matrixCursor.NewRow();
                    if (STRING_TYPE.Equals(type))
                    {
                        var value = sharedPreferences.GetString(key, null);
                        row.Add(value.ToString());
                    }
                    else if (BOOLEAN_TYPE.Equals(type))
                    {
                        var value = sharedPreferences.GetBoolean(key, false);
                        // A MatrixCursor reports a Boolean with string field type, so
                        // GetBooleanValue reads it back through its string branch as 'true' or
                        // 'false'.
                        row.Add(new Java.Lang.Boolean(value));
                    }
                    else if (LONG_TYPE.Equals(type))
                    {
                        var value = sharedPreferences.GetLong(key, 0);
                        row.Add(new Java.Lang.Long(value));
                    }
                    else if (INT_TYPE.Equals(type))
                    {
                        var value = sharedPreferences.GetInt(key, 0);
                        row.Add(new Java.Lang.Integer(value));
                    }
                    else if (FLOAT_TYPE.Equals(type))
                    {
                        var value = sharedPreferences.GetFloat(key, 0);
                        row.Add(new Java.Lang.Float(value));
                    }
                    else
                    {
                        // The catch below handles this, so an unknown type name yields a cursor
                        // rather than an error.
                        throw new System.Exception("Unsupported type " + uri);
                    }
                }
                catch (System.Exception)
                {
                    return matrixCursor;
                }
            }
            else
            {
                // Unlike an unknown type name, a URI that does not have exactly two segments
                // raises an error for the caller.
                throw new System.Exception("Unsupported uri " + uri);
            }
            return (matrixCursor);


        }

        public override int Update(Uri uri, ContentValues values, string selection, string[] selectionArgs)
        {
            // Writes go through Insert instead; Editor never calls Update.
            throw new System.NotSupportedException();
        }

        // Shared reader for Query results: a null cursor, or one without rows, gives def,
        // otherwise column 0 of the first row; the cursor is closed here, so callers must not
        // reuse it.
        private static string GetStringValue(ICursor cursor, string def)
        {
            if (cursor == null)
                return def;
            string result = def;
            if (cursor.MoveToFirst())
            {
                result = cursor.GetString(0);
            }
            cursor.Close();
            return result;
        }

        private static bool GetBooleanValue(ICursor cursor, bool def)
        {
            if (cursor == null)
                return def;
            bool result = def;
            if (cursor.MoveToFirst())
            {
                // Handles both a 'true'/'false' string and an integer column, where any positive
                // number counts as true and zero or less as false; any other field type, such as
                // null, leaves def.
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

        private static int GetIntValue(ICursor cursor, int def)
        {
            if (cursor == null)
                return def;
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
                return def;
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
                return def;
            var result = def;
            if (cursor.MoveToFirst())
            {
                result = cursor.GetFloat(0);
            }
            cursor.Close();
            return result;
        }


        // Batches typed puts and removals in values and sends them together through
        // ContentResolver.Insert when Apply or Commit runs.
        public class Editor
        {
            Context context;
            Uri _baseUri;
            ContentProviderClient _client;
            /// <summary>
            /// Not cleared after Apply, so applying the same Editor again resends every earlier
            /// change.
            /// </summary>
            private ContentValues values = new ContentValues();

            public Editor(Context context, Uri baseUri)
            {
                this.context = context;
                _baseUri = baseUri;
            }

            public void Apply()
            {
                // KEY and TYPE are the literal segments 'key' and 'type', giving a two-segment URI
                // that the matcher accepts; Insert ignores the segments.
                context.ContentResolver.Insert(GetContentUri(context, KEY, TYPE), values);
            }

            private Uri GetContentUri(Context context, string key, string type)
            {
                // Only makes sure the statics exist; the URI itself is built from _baseUri, not
                // BASE_URI.
                if (BASE_URI == null)
                    Init(context);
                return _baseUri.BuildUpon().AppendPath(key).AppendPath(type).Build();
            }

            public void Commit()
            {
                // Identical to Apply; the provider's Insert always uses Apply, so neither call
                // waits for the disk write.
                Apply();
            }

            public Editor PutString(string key, string value)
            {
                // Null is stored as an empty string, so a null put never removes the key; Remove
                // does that.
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

            public void Remove(string key)
            {
                // A null entry is what makes the provider's Insert call editor.Remove; unlike the
                // puts, this does not return the Editor for chaining.
                values.PutNull(key);
            }
            public void Clear()
            {
                // Unlike the batched puts, this takes effect at once through Delete and clears
                // every preference, not only the keys in values.
                context.ContentResolver.Delete(GetContentUri(context, KEY, TYPE), null, null);
            }
        }

        // Read side: each getter queries _baseUri/key/type and a static helper converts the
        // one-row cursor. For example, GetInt("count", 5) queries _baseUri/count/integer and
        // returns 5 when 'count' is absent. Edit returns a fresh Editor with the same base URI.
        public class AppsSharedPreferences
        {
            Context context;
            Uri _baseUri;

            /// <summary>
            /// Kept per instance, so each new instance runs Init again on its first query.
            /// </summary>
            private bool initialised;

            public AppsSharedPreferences(Context context, Uri baseUri)
            {
                this.context = context;
                _baseUri = baseUri;
            }

            public Editor Edit()
            {
                return new Editor(context, _baseUri);
            }

            private Uri GetContentUri(Context context, string key, string type)
            {
                if (!initialised)
                {
                    Init(context);
                    initialised = true;
                }
                return _baseUri.BuildUpon().AppendPath(key).AppendPath(type).Build();
            }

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
            /// Only a string or null value, an int or a bool picks a query; for any other TType,
            /// such as long or float, no query runs and the result is false. Because Query adds its
            /// row before reading the value, a count above zero means the key exists, even when its
            /// stored type differs from the one asked for.
            /// </summary>
            public bool ContainsKey<TType>(string key, TType val = default(TType))
            {
                var matched = false;
                if (val is string || val == null)
                {
                    ICursor cursor = context.ContentResolver.Query(GetContentUri(context, key, STRING_TYPE), null, null, null, null);
                    if (cursor != null)
                    {
                        if (cursor.Count > 0)
                            matched = true;
                        cursor.Close();
                    }
                }

                if (val is int)
                {
                    ICursor cursor = context.ContentResolver.Query(GetContentUri(context, key, INT_TYPE), null, null, null, null);
                    if (cursor != null)
                    {
                        if (cursor.Count > 0)
                            matched = true;
                        cursor.Close();
                    }
                }

                if (val is bool)
                {
                    ICursor cursor = context.ContentResolver.Query(GetContentUri(context, key, BOOLEAN_TYPE), null, null, null, null);
                    if (cursor != null)
                    {
                        if (cursor.Count > 0)
                            matched = true;
                        cursor.Close();
                    }
                }
                return matched;
            }
        }
    }
}
