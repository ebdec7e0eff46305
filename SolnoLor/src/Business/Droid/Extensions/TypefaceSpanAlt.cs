/*
 * A text span that draws and measures its range in a given typeface, so the text's measured width
 * and its drawing agree.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Util;

namespace SolnoLor.Business.Droid.Extensions
{
    public class TypefaceSpanAlt : MetricAffectingSpan
    {
        private readonly Typeface _typeface;

        public TypefaceSpanAlt(Typeface typeface)
        {
            _typeface = typeface;
        }

        public override void UpdateDrawState(TextPaint tp)
        {
            Apply(tp, _typeface);
        }

        public override void UpdateMeasureState(TextPaint p)
        {
            Apply(p, _typeface);
        }

        static void Apply(Paint paint, Typeface tf)
        {
            TypefaceStyle oldStyle;

            Typeface old = paint.Typeface;
            if (old == null)
            {
                oldStyle = 0;
            }
            else
            {
                oldStyle = old.Style;
            }

            // Style bits the old typeface had but the new one lacks are faked. Example: an old
            // Bold typeface with a Normal new one gives fake Bold, so FakeBoldText is set; a
            // missing Italic is imitated with a -0.25 skew.
            int fake = (int)oldStyle & ~(int)tf.Style;
            if ((fake & (int)TypefaceStyle.Bold) != 0)
            {
                paint.FakeBoldText = true;
            }

            if ((fake & (int)TypefaceStyle.Italic) != 0)
            {
                paint.TextSkewX = -0.25f;
            }

            paint.SetTypeface(tf);
        }
    }
}
