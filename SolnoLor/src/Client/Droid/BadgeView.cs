/*
 * A text view that starts with "-" as its text. ApplyBadgeTo overlays it on an existing view by
 * wrapping that view in a new FrameLayout, placed in the same slot of the same parent.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.OS;
using Android.Views;

namespace SolnoLor.Client.Droid
{
    public class BadgeView : TextView
    {
        public BadgeView(Context context) : base(context)
        {
            init();
        }
        public BadgeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init();
        }       
        public BadgeView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            init();
        }
        public BadgeView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            init();
        }

        private void init()
        {
            Text = "-";
        }

        public void  ApplyBadgeTo(View target)
        {
            // Nothing is changed when target is null or its parent is not a ViewGroup.
            if( target != null)
            {
                ViewGroup.LayoutParams lp = target.LayoutParameters;
                IViewParent parent = target.Parent;
                FrameLayout frame = new FrameLayout(Context);
                if(parent is ViewGroup)
                {
                    // The frame takes the target's index and layout params, so siblings keep their
                    // order and the frame fills the target's space. The badge is added after the
                    // target, so the FrameLayout draws it on top. The badge must not already have
                    // a parent, since a view can have only one.
                    int index = ((ViewGroup)parent).IndexOfChild(target);
                    ((ViewGroup)parent).RemoveView(target);
                    ((ViewGroup)parent).AddView(frame, index, lp);
                    frame.AddView(target);
                    frame.AddView(this);
                    ((ViewGroup)parent).Invalidate();
                }

            }
        }
    }
}
