/*
 * Event arguments that carry one settable string value to handlers.
 */
using System;

namespace SolnoLor.Common.ViewModels.Interfaces
{
	public class StringEventArgs : EventArgs
	{
		public string Value { get; set; }
	}
}
