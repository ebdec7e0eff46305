/*
 * Draws a sticky header over a RecyclerView and turns touches on it into a header click. On each
 * draw it takes the first visible row, asks the IStickyHeaderInterface for that row's header, then
 * inflates, binds and measures the header to the list width. The header is painted at the top
 * unless the row under its bottom edge is itself a header. The measured height is kept in
 * _stickyHeaderHeight, which the touch interceptor uses to decide whether a touch falls on the
 * header, so the touch area always reflects the last draw.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Java.Lang;
using Java.Util;

namespace SolnoLor.Business.Droid.Extensions
{
	public class HeaderItemDecoration : RecyclerView.ItemDecoration, RecyclerView.IOnItemTouchListener
	{
		public interface IStickyHeaderInterface
		{
			int GetHeaderPositionForItem(int itemPosition);

			int GetHeaderLayout(int headerPosition);

			void BindHeaderData(View header, int headerPosition);

			bool IsHeader(int itemPosition);

			bool HeaderVisible(int itemPosition);

			void HeaderClick();
		}

		private IStickyHeaderInterface _listener;
		/// <summary>
		/// Zero whenever no header is drawn, so touches pass through to the rows.
		/// </summary>
		private int _stickyHeaderHeight;
		/// <summary>
		/// A zero width means a touch anywhere across the header band counts as a header click.
		/// </summary>
		private int _checkBoxFrameWidth;

		public HeaderItemDecoration(RecyclerView recyclerView, IStickyHeaderInterface listener)
		{
			_listener = listener;
			recyclerView.AddOnItemTouchListener(this);
		}

		public override void OnDrawOver(Canvas c, RecyclerView parent, RecyclerView.State state)
		{
			base.OnDrawOver(c, parent, state);
			// Reset first so that an early return leaves no stale touch area from the previous
			// frame.
			_stickyHeaderHeight = 0;

			View topChild = parent.GetChildAt(0);
			if (topChild == null)
				return;

			var topChildPosition = parent.GetChildAdapterPosition(topChild);
			if (topChildPosition == RecyclerView.NoPosition || !_listener.HeaderVisible(topChildPosition))
				return;

			// A new header view is inflated and bound on every frame.
			var currentHeader = this.GetHeaderViewForItem(topChildPosition, parent);
			FixLayoutSize(parent, currentHeader);

			int contactPoint = currentHeader.Bottom;
			View childInContact = GetChildInContact(parent, contactPoint);

			if (childInContact == null)
			{
				_stickyHeaderHeight = 0;
				return;
			}

			// When the row under the header's bottom edge is a header itself, the sticky copy is
			// not drawn and its touch area is dropped, so the real header row shows as it scrolls
			// up.
			if (_listener.IsHeader(parent.GetChildAdapterPosition(childInContact)))
			{
				_stickyHeaderHeight = 0;
				return;
			}
			else
			{
				DrawHeader(c, currentHeader);
			}
		}

		private View GetHeaderViewForItem(int itemPosition, RecyclerView parent)
		{
			int headerPosition = _listener.GetHeaderPositionForItem(itemPosition);
			int layoutResId = _listener.GetHeaderLayout(headerPosition);
			var header = LayoutInflater.From(Android.App.Application.Context).Inflate(layoutResId, parent, false);
			_listener.BindHeaderData(header, headerPosition);
			return header;
		}

		private void DrawHeader(Canvas c, View header)
		{
			c.Save();
			c.Translate(0, 0);
			header.Draw(c);
			c.Restore();
		}

		private void MoveHeader(Canvas c, View currentHeader, View nextHeader)
		{
			c.Save();
			c.Translate(0, nextHeader.Top - currentHeader.Height);
			currentHeader.Draw(c);
			c.Restore();
		}

		/// <summary>
		/// Returns the first child whose span covers contactPoint, with top inclusive and bottom
		/// exclusive. For example, with contactPoint 120, a child spanning 100 to 150 matches and a
		/// child spanning 50 to 120 does not.
		/// </summary>
		private View GetChildInContact(RecyclerView parent, int contactPoint)
		{
			View childInContact = null;
			for (var i = 0; i < parent.ChildCount; i++)
			{
				View child = parent.GetChildAt(i);
				if (child.Bottom > contactPoint)
				{
					if (child.Top <= contactPoint)
					{
						// This child overlaps the contactPoint
						childInContact = child;
						break;
					}
				}
			}

			return childInContact;
		}

		/// <summary>
		/// Properly measures and layouts the top sticky header.
		/// </summary>
		/// <param name="parent">ViewGroup: RecyclerView in this case.</param>
		private void FixLayoutSize(ViewGroup parent, View view)
		{
			int widthSpec = View.MeasureSpec.MakeMeasureSpec(parent.Width, MeasureSpecMode.Exactly);
			// Width is forced to the list width, while height is left unspecified so the header
			// takes its natural height.
			int heightSpec = View.MeasureSpec.MakeMeasureSpec(parent.Height, MeasureSpecMode.Unspecified);

			int childWidthSpec = ViewGroup.GetChildMeasureSpec(widthSpec,
					parent.PaddingLeft + parent.PaddingRight,
					view.LayoutParameters.Width);
			int childHeightSpec = ViewGroup.GetChildMeasureSpec(heightSpec,
					parent.PaddingTop + parent.PaddingBottom,
					view.LayoutParameters.Height);

			view.Measure(childWidthSpec, childHeightSpec);

			// Lays the header out at the origin and, in the same expression, records its measured
			// height as the touch band.
			view.Layout(0, 0, view.MeasuredWidth, this._stickyHeaderHeight = view.MeasuredHeight);
		}

		public bool OnInterceptTouchEvent(RecyclerView recyclerView, MotionEvent mEvent)
		{
			// Every touch inside the header band is intercepted, so rows beneath never get it.
			// Only the Down event fires HeaderClick, so one tap gives one click.
			if (mEvent.GetY() <= _stickyHeaderHeight)
			{
				if (mEvent.Action == MotionEventActions.Down)
				{
					if (_checkBoxFrameWidth == 0 || mEvent.GetX() < _checkBoxFrameWidth)
						_listener.HeaderClick();
				}
				return true;
			}
			return false;
		}

		public void OnRequestDisallowInterceptTouchEvent(bool disallow)
		{

		}

		public void OnTouchEvent(RecyclerView recyclerView, MotionEvent e)
		{

		}
	}
}
