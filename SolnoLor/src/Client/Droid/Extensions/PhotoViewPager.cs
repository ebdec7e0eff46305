using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace SolnoLor.Client.Droid.Extensions
{
    /// <summary>
    /// Pager for zoomable photos: a touch the pager cannot take (it throws while a photo handles
    /// a zoom gesture) is left to the photo.
    /// </summary>
    public class PhotoViewPager : ViewPager
    {
        protected PhotoViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public PhotoViewPager(Context context) : base(context)
        {
        }

        public PhotoViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            try
            {
                return base.OnInterceptTouchEvent(ev);
            }
            catch (Java.Lang.IllegalArgumentException)
            {
                return false;
            }
        }
    }
}
