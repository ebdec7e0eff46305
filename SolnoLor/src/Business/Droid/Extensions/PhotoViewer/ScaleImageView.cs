using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace SolnoLor.Business.Droid.Extensions.PhotoViewer
{
    /// <summary>
    /// Image view for cropping a photo: IsZoom turns zooming on or off, ForceZoom keeps it on.
    /// </summary>
    public class ScaleImageView : ImageView
    {
        private bool _isZoom;

        public ScaleImageView(Context context) : base(context)
        {
        }

        public ScaleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ScaleImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool ForceZoom { get; set; }

        public bool IsZoom
        {
            get { return _isZoom || ForceZoom; }
            set { _isZoom = value; }
        }
    }
}
