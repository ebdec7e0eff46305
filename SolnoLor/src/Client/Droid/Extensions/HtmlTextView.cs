/*
 * TextView that renders HTML through Html.FromHtml with an HtmlTagHandler for extra tags, and
 * reports touches as handled only when they land on a clickable link span.
 */
using Java.Lang;
using Java.Util;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Views.Animations;

namespace SolnoLor.Client.Droid.Extensions
{
    public class HtmlTextView : TextView
    {
        public static string TAG = "HtmlTextView";
        private bool linkHit;
        private bool dontConsumeNonUrlClicks = true;

        public HtmlTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public HtmlTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public HtmlTextView(Context context) : base(context)
        {
        }

        private static string ConvertStreamToString(Stream input)
        {
            var s = new Java.Util.Scanner(input).UseDelimiter("\\A");
            return s.HasNext == true ? s.Next() : "";
        }

        /// <summary>
        /// Finds the character offset under the touch and checks for a ClickableSpan there before
        /// the base handler runs. While dontConsumeNonUrlClicks is true the result is linkHit, so
        /// touches off links are reported unhandled and can reach parent views, even though base
        /// processing still ran.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            linkHit = false;
            if (TextFormatted is ISpanned spanned)
            {
                int off = GetOffsetForPosition(e.GetX(), e.GetY());
                linkHit = spanned.GetSpans(off, off, Java.Lang.Class.FromType(typeof(ClickableSpan))).Length > 0;
            }
            var res = base.OnTouchEvent(e);

            if (dontConsumeNonUrlClicks)
                return linkHit;

            return res;
        }

        public void SetHtmlFromString(string html, bool useLocalDrawables)
        {
            // No image getter is passed, so img tags get no drawable from this call.
            this.TextFormatted = Android.Text.Html.FromHtml(html, null, new HtmlTagHandler());
        }
    }
}
