/*
 * Gesture listener for ScaleImageView. OnDown returns true so the detector keeps following the
 * gesture. A confirmed single tap is forwarded to the view's OnSingleTap callback, and a double
 * tap calls MaxZoomTo at the tap point and then Cutting, but only when IsZoom is set.
 */
using Android.Views;

namespace SolnoLor.Client.Droid.Extensions.PhotoViewer
{
	public class ScaleImageViewGestureDetector : 
	Android.Views.GestureDetector.SimpleOnGestureListener
	{
		private readonly ScaleImageView _scaleImageView;

		public ScaleImageViewGestureDetector(ScaleImageView imageView) 
			: base()
		{
			_scaleImageView = imageView;
		}

		public override bool OnDown(MotionEvent e)
		{
			return true;
		}

		public override bool OnSingleTapConfirmed(MotionEvent e)
		{
			_scaleImageView?.OnSingleTap?.Invoke(e);
			return true;
		}

		public override bool OnDoubleTap(MotionEvent e)
		{
			if (_scaleImageView.IsZoom)
			{
				_scaleImageView.MaxZoomTo((int)e.GetX(), (int)e.GetY());
				_scaleImageView.Cutting();
				return true;
			}

			// Returning false when IsZoom is off leaves the double tap unhandled.
			return false;
		}
	}
}
