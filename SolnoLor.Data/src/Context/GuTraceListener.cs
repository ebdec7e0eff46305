/*
 * Accepts SQLite trace messages and discards each one.
 */
using SQLite.Net;

namespace SolnoLor.Data.Context
{
	public class GuTraceListener : ITraceListener
	{
		public void Receive (string message)
		{
		}
	}
}
