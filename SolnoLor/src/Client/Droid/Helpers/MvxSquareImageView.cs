/*
 * Binding-enabled image view that measures as usual and then sets its height to its measured
 * width. A view 300 px wide is therefore 300 × 300, whatever height its layout asked for.
 */
namespace SolnoLor.Client.Droid.Helpers
{
    using Android.Content;
    using Android.Util;
    using MvvmCross.Binding.Droid.Views;

    public class MvxSquareImageView : MvxImageView
    {
        public MvxSquareImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MvxSquareImageView(Context context) : base(context)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            this.SetMeasuredDimension(MeasuredWidth, MeasuredWidth);
        }
    }
}
