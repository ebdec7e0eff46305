using System;
using Android.Content;
using Android.Gms.Maps;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Color = Android.Graphics.Color;

namespace SolnoLor.Client.Droid.Extensions
{
    /// <summary>
    /// Map view that stops its parent from taking over touch gestures, so panning the map inside a
    /// scroll container moves the map.
    /// </summary>
    public class CustomMapView : MapView, GestureDetector.IOnGestureListener
    {
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            switch (ev.Action)
            {
                case MotionEventActions.Down:
                    // From Down until Up the parent may not intercept. Cancel is not handled, so
                    // this request stays in force until the next Up.
                    Parent.RequestDisallowInterceptTouchEvent(true);
                    break;
                case MotionEventActions.Up:
                    Parent.RequestDisallowInterceptTouchEvent(false);
                    break;
            }
            return base.OnInterceptTouchEvent(ev);
        }

        public bool OnDown(MotionEvent e)
        {
            return true;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return true;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return false;
        }

        protected CustomMapView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CustomMapView(Context context) : base(context)
        {
        }

        public CustomMapView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CustomMapView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public CustomMapView(Context context, GoogleMapOptions options) : base(context, options)
        {
        }
    }
}
