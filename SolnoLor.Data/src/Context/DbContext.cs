/*
 * Wraps one locked SQLite connection from an injected factory and exposes it both directly and
 * through an async connection over that same instance, so transactions, table setup and disposal
 * all act on one connection.
 */
using System;
using SolnoLor.Data.Interface;

using SQLite.Net;
using SQLite.Net.Async;

namespace SolnoLor.Data.Context
{
	public class DbContext : IDisposable, IDbContext
	{
		public static readonly string DbName = "GuStorage.sqlite";
		private readonly SQLiteConnectionWithLock _connection;
		private SQLiteAsyncConnection _asyncConnection;

		public DbContext(ISQLiteConnectionFactory factory)
		{
			_connection = factory.Create();
			// Trace messages go to GuTraceListener, whose Receive does nothing, so they are
			// discarded.
			_connection.TraceListener = new GuTraceListener();
			// The lambda returns the same _connection, so async calls share its lock and
			// transaction state.
			_asyncConnection = new SQLiteAsyncConnection(()=> _connection);
		}

		public SQLiteConnectionWithLock Connection
		{
			get { return _connection; }
		}

		public SQLiteAsyncConnection AsyncConnection
		{
			get
			{
				return _asyncConnection;
			}
		}

		public void Commit()
		{
			_connection.Commit();
		}

		public void BeginTransaction()
		{
			_connection.BeginTransaction();
		}

		public void Rollback()
		{
			_connection.Rollback();
		}

		public void CreateTable<TEntity>()
		{
			_connection.CreateTable<TEntity>();
		}

		public void DropTable<TEntity>()
		{
			_connection.DropTable<TEntity>();
		}

		public void Dispose()
		{
			_connection.Close();
			_connection.Dispose();
		}
	}
}
