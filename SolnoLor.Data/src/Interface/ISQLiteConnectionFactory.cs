/*
 * Supplies the locked connection that each DbContext takes once when constructed.
 */
using SQLite.Net;
using SQLite.Net.Async;

namespace SolnoLor.Data.Interface
{
	public interface ISQLiteConnectionFactory
	{
		SQLiteConnectionWithLock Create();
	}
}
