// Stand-in for Mono.Android (plain host stand-in): Android.Graphics.Drawables (drawables keeping bounds, color and filter; nothing is drawn).
using System;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    /// <summary>
    /// Drawables only store what they are given: bounds, a color filter, a color, a bitmap or inset
    /// values. The Resources passed to BitmapDrawable is ignored.
    /// </summary>
    public abstract class Drawable : Java.Lang.Object
    {
        protected Drawable()
        {
        }

        protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Rect Bounds { get; set; } = new Rect();
        public ColorFilter ColorFilter { get; private set; }

        public void SetBounds(int left, int top, int right, int bottom)
        {
            // Each call replaces Bounds with a new Rect, so a Rect read earlier keeps the old
            // values; Android sets its single bounds rect in place.
            Bounds = new Rect(left, top, right, bottom);
        }

        public virtual void SetColorFilter(ColorFilter colorFilter)
        {
            ColorFilter = colorFilter;
        }

        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            SetColorFilter(new PorterDuffColorFilter(color, mode));
        }

        public void ClearColorFilter()
        {
            SetColorFilter(null);
        }

        public virtual Drawable Mutate()
        {
            return this;
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public virtual Color Color { get; set; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; private set; }
    }

    public class InsetDrawable : Drawable
    {
        public InsetDrawable(Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom)
        {
            Drawable = drawable;
            InsetLeft = insetLeft;
            InsetTop = insetTop;
            InsetRight = insetRight;
            InsetBottom = insetBottom;
        }

        public Drawable Drawable { get; private set; }
        public int InsetLeft { get; private set; }
        public int InsetTop { get; private set; }
        public int InsetRight { get; private set; }
        public int InsetBottom { get; private set; }
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
    }
}
