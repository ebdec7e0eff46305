/*
 * Shows or hides a view by scaling its height over 400 ms while its width stays unchanged: Expand
 * grows the vertical factor from 0 to 1, and Collapse shrinks it from 1 to 0.
 */
using Android.Views;
using Android.Views.Animations;
using Java.IO;

namespace SolnoLor.Client.Droid.Helpers.AnimatorHelpers
{
    public static class ScaleAnimatorHelper
    {
        public static void Expand(View expandView)
        {
            // The arguments are fromX, toX, fromY, toY; with no pivot given, the scaling is
            // anchored at the view's top edge.
            expandView.Animation = new ScaleAnimation(1.0f, 1.0f, 0.0f, 1.0f)
            {
                Duration = 400
            };
            // The view is shown before the scale animation starts so that it is drawn.
            expandView.Animation.AnimationEnd += (o, e) =>
            {
                expandView.Visibility = ViewStates.Visible;
            };
            expandView.Visibility = ViewStates.Visible;
            expandView.Animation.Start();
        }

        public static void Collapse(View expandView)
        {
            expandView.Animation = new ScaleAnimation(1.0f, 1.0f, 1.0f, 0.0f)
            {
                Duration = 400
            };
            // Visibility turns Gone as soon as the animation begins.
            expandView.Animation.AnimationStart += (o, e) =>
            {
                expandView.Visibility = ViewStates.Gone;
            };
            expandView.Animation.Start();
        }
    }
}
