using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Client.Droid.Extensions.PhotoViewer
{
    /// <summary>
    /// Image view that zooms on double tap (when IsZoom is set) and reports single taps through
    /// OnSingleTap; ScaleImageViewGestureDetector routes the taps.
    /// </summary>
    public class ScaleImageView : ImageView
    {
        private const float MaxScale = 3f;

        private GestureDetector _gestureDetector;

        public bool IsZoom { get; set; } = true;

        /// <summary>
        /// With ForceZoom a double tap always zooms in to the tapped point; without it a double tap
        /// on a zoomed image returns it to normal size.
        /// </summary>
        public bool ForceZoom { get; set; }

        public Action<MotionEvent> OnSingleTap { get; set; }

        protected ScaleImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ScaleImageView(Context context) : base(context)
        {
            Init(context);
        }

        public ScaleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        private void Init(Context context)
        {
            _gestureDetector = new GestureDetector(context, new ScaleImageViewGestureDetector(this));
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return _gestureDetector.OnTouchEvent(e) || base.OnTouchEvent(e);
        }

        /// <summary>
        /// Zooms to the largest scale with the point (in view coordinates) brought to the centre.
        /// </summary>
        public void MaxZoomTo(int x, int y)
        {
            if (ScaleX > 1f && !ForceZoom)
            {
                ScaleX = ScaleY = 1f;
                TranslationX = TranslationY = 0;
                return;
            }
            ScaleX = ScaleY = MaxScale;
            TranslationX = (Width / 2f - x) * MaxScale;
            TranslationY = (Height / 2f - y) * MaxScale;
        }

        /// <summary>
        /// Cuts the shift of a zoomed image so that it still covers the whole view.
        /// </summary>
        public void Cutting()
        {
            var maxX = Width * (ScaleX - 1f) / 2f;
            var maxY = Height * (ScaleY - 1f) / 2f;
            TranslationX = Math.Max(-maxX, Math.Min(maxX, TranslationX));
            TranslationY = Math.Max(-maxY, Math.Min(maxY, TranslationY));
        }
    }
}
