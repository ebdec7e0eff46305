/*
 * Contract for a single database connection in sync and async forms, with transactions and
 * per-entity table management.
 */
using System;
using SQLite.Net;
using SQLite.Net.Async;

namespace SolnoLor.Data.Context
{
    public interface IDbContext : IDisposable
	{
		SQLiteConnectionWithLock Connection { get; }

		SQLiteAsyncConnection AsyncConnection { get; }

		void Commit();

		void BeginTransaction();

		void Rollback();

		void CreateTable<TEntity>();

		void DropTable<TEntity>();
	}
}
