/*
 * Leading-margin span that draws a number with a period, or a bullet, at the start of a list item
 * and reserves a fixed indent. mNumber -1 means bullet; any other value, including 0, is drawn as
 * a number.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Java.Lang;
using Net.Braremex.Htmlspanner;
using Org.Htmlcleaner;

namespace SolnoLor.Business.Droid.Extensions.HtmlSpannerExts
{
    public class CustomListItemSpan : Object, ILeadingMarginSpan
    {
        private static readonly int BULLET_RADIUS = 5;
        private static readonly int NUMBER_RADIUS = 5;
        public static readonly int STANDARD_GAP_WIDTH = 50;

        private readonly int mNumber;

        public CustomListItemSpan()
        {
            mNumber = -1;
        }

        public CustomListItemSpan(int number)
        {
            mNumber = number;
        }

        public void DrawLeadingMargin(Canvas c, Paint p, int x, int dir, int top, int baseline, int bottom, ICharSequence text, int start, int end, bool first, Android.Text.Layout layout)
        {
            // Draws only on the line where the span starts, so wrapped lines of the same item get
            // just the indent.
            if (((ISpanned)text).GetSpanStart(this) == start)
            {
                // The style is saved and restored so the caller's paint is left as it was for the
                // text drawn afterwards.
                var style = p.GetStyle();
                p.SetStyle(Paint.Style.Fill);

                if (mNumber != -1)
                {
                    c.DrawText(mNumber + ".", x + dir, baseline, p);
                }
                else
                {
                    c.DrawText("•", x + dir, baseline, p);
                }

                p.SetStyle(style);
            }
        }

        /// <summary>
        /// Both cases reserve 2 * 5 + 50 = 60 pixels, on the first line and on wrapped lines alike.
        /// </summary>
        public int GetLeadingMargin(bool first)
        {
            if (mNumber != -1)
            {
                return 2 * NUMBER_RADIUS + STANDARD_GAP_WIDTH;
            }
            else
            {
                return 2 * BULLET_RADIUS + STANDARD_GAP_WIDTH;
            }

        }
    }
}
