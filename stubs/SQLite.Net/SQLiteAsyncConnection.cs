// Stand-in for SQLite.Net-PCL 3.1 (working replacement over sqlite-net-pcl): async connection over one locked connection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SQLite.Net.Async
{
    public class SQLiteAsyncConnection
    {
        private readonly Func<SQLiteConnectionWithLock> _getConnection;

        public SQLiteAsyncConnection(Func<SQLiteConnectionWithLock> sqliteConnectionFunc)
        {
            _getConnection = sqliteConnectionFunc;
        }

        internal Task<T> RunAsync<T>(Func<SQLiteConnectionWithLock, T> action)
        {
            return Task.Run(() =>
            {
                var connection = _getConnection();
                using (connection.Lock())
                {
                    return action(connection);
                }
            });
        }

        public Task<int> DeleteAsync(object objectToDelete)
        {
            return RunAsync(c => c.Delete(objectToDelete));
        }

        public Task<int> DeleteAllAsync<T>()
        {
            return RunAsync(c => c.DeleteAll<T>());
        }

        public Task<T> GetAsync<T>(object pk) where T : new()
        {
            return RunAsync(c => c.Get<T>(pk));
        }

        public Task<T> FindAsync<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            return RunAsync(c => c.Find(predicate));
        }

        public Task<List<T>> QueryAsync<T>(string sql, params object[] args) where T : new()
        {
            return RunAsync(c => c.Query<T>(sql, args));
        }

        public AsyncTableQuery<T> Table<T>() where T : new()
        {
            return new AsyncTableQuery<T>(this, null);
        }
    }

    public class AsyncTableQuery<T> where T : new()
    {
        private readonly SQLiteAsyncConnection _connection;
        private readonly Expression<Func<T, bool>> _predicate;

        internal AsyncTableQuery(SQLiteAsyncConnection connection, Expression<Func<T, bool>> predicate)
        {
            _connection = connection;
            _predicate = predicate;
        }

        /// <summary>
        /// A second Where replaces the earlier predicate here, while SQLite.Net-PCL's async query
        /// joins the two with AND.
        /// </summary>
        public AsyncTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            return new AsyncTableQuery<T>(_connection, predicate);
        }

        public Task<List<T>> ToListAsync()
        {
            return _connection.RunAsync(c => _predicate == null ? c.Table<T>().ToList() : c.Table<T>().Where(_predicate).ToList());
        }
    }
}
