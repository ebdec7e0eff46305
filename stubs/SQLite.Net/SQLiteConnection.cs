// Stand-in for SQLite.Net-PCL 3.1 (working replacement over sqlite-net-pcl): connections, connection string, trace listener.
using System;

namespace SQLite.Net
{
    public interface ITraceListener
    {
        void Receive(string message);
    }

    public class SQLiteConnectionString : global::SQLite.SQLiteConnectionString
    {
        public SQLiteConnectionString(string databasePath, bool storeDateTimeAsTicks, object blobSerializer = null, object resolver = null,
            Interop.SQLiteOpenFlags openFlags = Interop.SQLiteOpenFlags.ReadWrite | Interop.SQLiteOpenFlags.Create)
            : base(databasePath, (global::SQLite.SQLiteOpenFlags)openFlags, storeDateTimeAsTicks)
        {
        }
    }

    public class SQLiteConnection : global::SQLite.SQLiteConnection
    {
        public SQLiteConnection(Interop.ISQLitePlatform platform, SQLiteConnectionString connectionString)
            : base(connectionString)
        {
        }
    }

    public class SQLiteConnectionWithLock : global::SQLite.SQLiteConnectionWithLock
    {
        private ITraceListener _traceListener;

        public SQLiteConnectionWithLock(Interop.ISQLitePlatform platform, SQLiteConnectionString connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// The platform, column information provider and table mappings are all ignored here,
        /// unlike SQLite.Net-PCL, which uses them.
        /// </summary>
        public SQLiteConnectionWithLock(Interop.ISQLitePlatform platform, SQLiteConnectionString connectionString, object columnInformationProvider, object tableMappings)
            : base(connectionString)
        {
        }

        public ITraceListener TraceListener
        {
            get { return _traceListener; }
            set
            {
                _traceListener = value;
                Tracer = value == null ? null : new Action<string>(value.Receive);
                Trace = value != null;
            }
        }
    }
}
