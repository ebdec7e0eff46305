/*
 * Moves a view vertically with view animations and animates its layout height with a value
 * animator. SlideOut and SlideIn move the view over 500 ms between its place and one own height
 * above it. Expand and Collapse drive SlideAnimator, which writes each animated value into
 * LayoutParameters.Height.
 */
using Android.Animation;
using Android.Content;
using Android.Views;
using Android.Views.Animations;

namespace SolnoLor.Client.Droid.Helpers.AnimatorHelpers
{
    public static class SlideAnimatorHelper
    {

        public static void SlideOut(View container) // animate floaty out
        {
            // Y runs from 1 px below its place to one full own height above it; FillAfter keeps
            // the final offset drawn.
            TranslateAnimation animation = new TranslateAnimation(
                Dimension.Absolute, 0.0f, Dimension.Absolute, 0.0f,
                Dimension.Absolute, 1.0f, Dimension.RelativeToSelf, -1.0f);

            animation.Duration = 500;
            animation.FillAfter = true;

            container.StartAnimation(animation);
            // Visibility is set right after StartAnimation, not when the animation ends.
            container.Visibility = ViewStates.Gone;
        }

        public static void SlideIn(View container) // animate floaty in
        {

            // Y runs from one own height above back to the resting place.
            TranslateAnimation animation = new TranslateAnimation(
                Dimension.Absolute, 0.0f, Dimension.Absolute, 0.0f,
                Dimension.RelativeToSelf, -1.0f, Dimension.Absolute, 0.0f);

            animation.Duration = 500;
            animation.FillAfter = true;

            container.StartAnimation(animation);
            container.Visibility = ViewStates.Visible;
        }

        static void Expand(View expandView)
        {
            expandView.Visibility = ViewStates.Visible;
            // Unspecified specs let the view report its natural height, which is the target the
            // height animates up to.
            int measureSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            int heightSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            expandView.Measure(measureSpec, heightSpec);
            SlideAnimator(expandView, 0, expandView.MeasuredHeight).Start();
        }

        static void Collapse(View expandView)
        {
            // Starts from the height found at the last measure pass; the view is hidden once the
            // height reaches 0.
            ValueAnimator animator = SlideAnimator(expandView, expandView.MeasuredHeight, 0);
            animator.Start();
            animator.AnimationEnd += (intentSender, arg) =>
            {
                expandView.Visibility = ViewStates.Gone;
            };
        }

        /// <summary>
        /// Returns the animator unstarted. Each update sets the layout height and reassigns
        /// LayoutParameters, which makes the view request a new layout.
        /// </summary>
        public static ValueAnimator SlideAnimator(this View view, int start, int end)
        {
            ValueAnimator animator = ValueAnimator.OfInt(start, end);
            animator.Update += delegate (object sender, ValueAnimator.AnimatorUpdateEventArgs e)
            {
                int value = (int)animator.AnimatedValue;
                var layoutParams = view.LayoutParameters;
                layoutParams.Height = value;
                view.LayoutParameters = layoutParams;
            };
            return animator;
        }
    }
}
