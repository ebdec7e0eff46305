/*
 * Opens a lock-guarded SQLite connection to the database file named by App.DbName in the app's
 * personal folder, creating the file when it is absent. Each call returns a new connection.
 */
using System;
using SolnoLor.Data.Interface;
using SQLite.Net.Platform.XamarinAndroid;
using SQLite.Net;
using System.IO;
using SolnoLor.Common;
using SQLite.Net.Interop;

namespace SolnoLor.Client.Droid.Factory
{
    public class DroidSQLiteConnectionFactory : ISQLiteConnectionFactory
    {
        public SQLiteConnectionWithLock Create()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), App.DbName);
            var platform = new SQLitePlatformAndroidN();
            // The true argument stores DateTime values as ticks. FullMutex opens SQLite in
            // serialized threading mode.
            var connectionString = new SQLiteConnectionString(path, true, null, null, SQLiteOpenFlags.ReadWrite
                                                                                | SQLiteOpenFlags.Create
                                                                                | SQLiteOpenFlags.FullMutex);
            return new SQLiteConnectionWithLock(platform, connectionString);
        }
    }
}
