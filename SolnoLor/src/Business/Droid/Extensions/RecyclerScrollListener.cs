/*
 * Re-raises each RecyclerView scroll as an OnScroll event carrying the vertical delta dy in
 * pixels; the horizontal delta is dropped.
 */
using System;
using Android.Support.V7.Widget;

namespace SolnoLor.Business.Droid.Extensions
{
	public class RecyclerScrollListener : RecyclerView.OnScrollListener
	{
		public event EventHandler<int> OnScroll;

		public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
		{
			base.OnScrolled(recyclerView, dx, dy);
			OnScroll?.Invoke(this, dy);
		}
	}
}
