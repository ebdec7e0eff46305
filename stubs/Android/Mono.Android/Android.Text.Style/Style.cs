// Stand-in for Mono.Android (plain host stand-in): Android.Text.Style (span objects keeping their settings; nothing is drawn).
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text.Style
{
    public enum SpanAlign
    {
        Bottom = 0,
        Baseline = 1,
    }

    public interface IParagraphStyle : IJavaObject
    {
    }

    public interface IUpdateAppearance : IJavaObject
    {
    }

    public interface ILeadingMarginSpan : IParagraphStyle
    {
        void DrawLeadingMargin(Canvas c, Paint p, int x, int dir, int top, int baseline, int bottom, ICharSequence text, int start, int end, bool first, Layout layout);
        int GetLeadingMargin(bool first);
    }

    public interface IAlignmentSpan : IParagraphStyle
    {
        Layout.Alignment Alignment { get; }
    }

    public abstract class CharacterStyle : Java.Lang.Object
    {
        protected CharacterStyle()
        {
        }

        protected CharacterStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract void UpdateDrawState(TextPaint tp);
    }

    public abstract class MetricAffectingSpan : CharacterStyle
    {
        protected MetricAffectingSpan()
        {
        }

        protected MetricAffectingSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract void UpdateMeasureState(TextPaint p);
    }

    public abstract class ClickableSpan : CharacterStyle, IUpdateAppearance
    {
        protected ClickableSpan()
        {
        }

        protected ClickableSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract void OnClick(View widget);

        public override void UpdateDrawState(TextPaint ds)
        {
            ds.Color = new Color(ds.LinkColor);
            ds.UnderlineText = true;
        }
    }

    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public URLSpan(Parcel src)
        {
            URL = src?.ReadString();
        }

        protected URLSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual string URL { get; private set; }

        public override void OnClick(View widget)
        {
            // An ActivityNotFoundException propagates to the caller here, while Android's URLSpan
            // catches it and only logs a warning.
            widget?.Context?.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(URL)));
        }
    }

    public class ForegroundColorSpan : CharacterStyle, IUpdateAppearance
    {
        public ForegroundColorSpan(Color color)
        {
            ForegroundColor = color.ToArgb();
        }

        public ForegroundColorSpan(int color)
        {
            ForegroundColor = color;
        }

        public virtual int ForegroundColor { get; private set; }

        public override void UpdateDrawState(TextPaint ds)
        {
            ds.Color = new Color(ForegroundColor);
        }
    }

    public class UnderlineSpan : CharacterStyle, IUpdateAppearance
    {
        public override void UpdateDrawState(TextPaint ds)
        {
            ds.UnderlineText = true;
        }
    }

    public class StrikethroughSpan : CharacterStyle, IUpdateAppearance
    {
        public override void UpdateDrawState(TextPaint ds)
        {
            ds.StrikeThruText = true;
        }
    }

    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        public virtual TypefaceStyle Style { get; private set; }

        public override void UpdateDrawState(TextPaint ds)
        {
            UpdateMeasureState(ds);
        }

        public override void UpdateMeasureState(TextPaint paint)
        {
            // Only Style is applied, replacing the paint's current style, while Android combines
            // it with the existing one (bold already set plus an italic span gives bold italic
            // there, italic only here).
            paint.SetTypeface(Typeface.Create(paint.Typeface, Style));
        }
    }

    public class TypefaceSpan : MetricAffectingSpan
    {
        public TypefaceSpan(string family)
        {
            Family = family;
        }

        protected TypefaceSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual string Family { get; private set; }

        public override void UpdateDrawState(TextPaint ds)
        {
            UpdateMeasureState(ds);
        }

        public override void UpdateMeasureState(TextPaint paint)
        {
            paint.SetTypeface(Typeface.Create(Family, paint.Typeface?.Style ?? TypefaceStyle.Normal));
        }
    }

    public class RelativeSizeSpan : MetricAffectingSpan
    {
        public RelativeSizeSpan(float proportion)
        {
            SizeChange = proportion;
        }

        public virtual float SizeChange { get; private set; }

        public override void UpdateDrawState(TextPaint ds)
        {
            ds.TextSize *= SizeChange;
        }

        public override void UpdateMeasureState(TextPaint ds)
        {
            ds.TextSize *= SizeChange;
        }
    }

    public class ImageSpan : Java.Lang.Object
    {
        /// <summary>
        /// The context is ignored and the resource is never loaded, so Drawable stays null, while
        /// Android loads it through the context when the drawable is first needed.
        /// </summary>
        public ImageSpan(Context context, int resourceId, SpanAlign verticalAlignment)
        {
            ResourceId = resourceId;
            VerticalAlignment = verticalAlignment;
        }

        public ImageSpan(Drawable d, SpanAlign verticalAlignment)
        {
            Drawable = d;
            VerticalAlignment = verticalAlignment;
        }

        public int ResourceId { get; private set; }
        public virtual Drawable Drawable { get; private set; }
        public virtual SpanAlign VerticalAlignment { get; private set; }
    }

    public class BulletSpan : Java.Lang.Object, ILeadingMarginSpan
    {
        public BulletSpan(int gapWidth)
        {
            GapWidth = gapWidth;
        }

        public int GapWidth { get; private set; }

        /// <summary>
        /// Nothing is drawn, while Android draws the bullet at the start of the paragraph's first
        /// line.
        /// </summary>
        public virtual void DrawLeadingMargin(Canvas c, Paint p, int x, int dir, int top, int baseline, int bottom, ICharSequence text, int start, int end, bool first, Layout layout)
        {
        }

        public virtual int GetLeadingMargin(bool first)
        {
            return 6 + GapWidth;
        }
    }

    public class LeadingMarginSpanStandard : Java.Lang.Object, ILeadingMarginSpan
    {
        public LeadingMarginSpanStandard(int every)
        {
            First = every;
        }

        public int First { get; private set; }

        public virtual void DrawLeadingMargin(Canvas c, Paint p, int x, int dir, int top, int baseline, int bottom, ICharSequence text, int start, int end, bool first, Layout layout)
        {
        }

        public virtual int GetLeadingMargin(bool first)
        {
            return First;
        }
    }

    public class AlignmentSpanStandard : Java.Lang.Object, IAlignmentSpan
    {
        public AlignmentSpanStandard(Layout.Alignment align)
        {
            Alignment = align;
        }

        public virtual Layout.Alignment Alignment { get; private set; }
    }
}
