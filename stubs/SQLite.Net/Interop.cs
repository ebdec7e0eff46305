// Stand-in for SQLite.Net-PCL 3.1 (working replacement over sqlite-net-pcl): platform interface, open flags, Android platform.
using System;

namespace SQLite.Net.Interop
{
    /// <summary>
    /// Empty in this stub; in SQLite.Net-PCL this interface supplies the native SQLite API.
    /// </summary>
    public interface ISQLitePlatform
    {
    }

    [Flags]
    public enum SQLiteOpenFlags
    {
        ReadOnly = global::SQLite.SQLiteOpenFlags.ReadOnly,
        ReadWrite = global::SQLite.SQLiteOpenFlags.ReadWrite,
        Create = global::SQLite.SQLiteOpenFlags.Create,
        NoMutex = global::SQLite.SQLiteOpenFlags.NoMutex,
        FullMutex = global::SQLite.SQLiteOpenFlags.FullMutex,
        SharedCache = global::SQLite.SQLiteOpenFlags.SharedCache,
        PrivateCache = global::SQLite.SQLiteOpenFlags.PrivateCache
    }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    public class SQLitePlatformAndroidN : SQLite.Net.Interop.ISQLitePlatform
    {
    }
}
