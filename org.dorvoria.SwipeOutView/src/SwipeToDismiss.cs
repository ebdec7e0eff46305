/*
 * Event data and settings for the swipe: the args say which side and which status, and the params
 * hold the thresholds, allowed directions and resistance.
 */
using System;

namespace org.dorvoria.SwipeOutView
{
	public class SwipeToDismissEventArgs : EventArgs
	{
		public bool IsPositive { get; set; }
		public SwipeToDismissStates Status { get; set; }
	}

	public class SwipeToDismissParams
	{
		public SwipeToDismissDirection Orientation { get; set; }
		public Boolean PositiveDirection { get; set; }
		public Boolean NegativeDirection { get; set; }
		public Single Resistance { get; set; }
		public Single DismissThreshold { get; set; }
		public Single ClickThreshold { get; set; }
	}
}
