/*
 * Span that switches text to a given Typeface, applied identically when measuring and drawing so
 * laid-out widths match the drawn glyphs.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Java.Lang;

namespace SolnoLor.Client.Droid.Extensions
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

        private static void Apply(Paint paint, Typeface tf)
        {

            TypefaceStyle oldStyle;

            var old = paint.Typeface;
            if (old == null)
            {
                oldStyle = 0;
            }
            else
            {
                oldStyle = old.Style;
            }

            // Style bits the previous typeface had but tf lacks are simulated: a bold old face
            // with a normal tf gives fake = Bold, so FakeBoldText is set; a null old face
            // contributes no bits.
            var fake = (int)oldStyle & ~(int)tf.Style;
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
