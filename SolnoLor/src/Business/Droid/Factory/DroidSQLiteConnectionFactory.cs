/*
 * Opens a locking SQLite connection to the App.DbName file in the Personal folder, creating the
 * file if it is missing. Every call returns a new connection object.
 */
using System;
using System.IO;
using Android.Content;
using SolnoLor.Data;
using SolnoLor.Data.Interface;
using SQLite.Net;
using SQLite.Net.Platform.XamarinAndroid;

namespace SolnoLor.Business.Droid.Factory
{
    public class DroidSQLiteConnectionFactory : ISQLiteConnectionFactory
    {
		public SQLiteConnectionWithLock Create()
		{
			// The true argument stores DateTime values as ticks. FullMutex makes SQLite serialize
			// calls on the connection, and Create with ReadWrite opens the file for writing and
			// creates it if absent.
			SQLiteConnectionString connectionString = new SQLiteConnectionString(
				Path.Combine(
					System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
					Common.App.DbName
				),
				true,
				null,
				null,
				SQLite.Net.Interop.SQLiteOpenFlags.FullMutex | SQLite.Net.Interop.SQLiteOpenFlags.Create | SQLite.Net.Interop.SQLiteOpenFlags.ReadWrite
			);

			return new SQLiteConnectionWithLock(new SQLitePlatformAndroidN(), connectionString, null, null);
		}
    }
}
