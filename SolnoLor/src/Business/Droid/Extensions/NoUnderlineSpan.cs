/*
 * URL span that keeps URLSpan's link colour and click behaviour but removes the underline.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Graphics;
using Android.Runtime;

namespace SolnoLor.Business.Droid.Extensions
{
    public class NoUnderlineSpan : URLSpan
    {
        protected NoUnderlineSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        public NoUnderlineSpan(Parcel src) : base(src)
        {
        }

        public NoUnderlineSpan(string url) : base(url)
        {
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            base.UpdateDrawState(ds);
            // Must come after the base call, which turns the underline on.
            ds.UnderlineText = false;
        }
    }
}
