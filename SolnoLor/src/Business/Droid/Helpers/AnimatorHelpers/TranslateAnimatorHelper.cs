using Android.Views;
using Android.Views.Animations;

namespace SolnoLor.Business.Droid.Helpers.AnimatorHelpers
{
    public static class TranslateAnimatorHelper
    {
        public static void Expand(this View expandView, Android.Content.Context context)
        {
            var animation = AnimationUtils.LoadLayoutAnimation(context, Resource.Animation.bottomsheet_slide_from_bottom);
            ((ViewGroup)expandView).LayoutAnimation = animation;
            expandView.Visibility = ViewStates.Visible;
        }

        public static void Collapse(this View collapseView, Android.Content.Context context)
        {
            var animation = AnimationUtils.LoadLayoutAnimation(context, Resource.Animation.bottomsheet_slide_to_bottom);
            ((ViewGroup)collapseView).LayoutAnimation = animation;
            collapseView.Visibility = ViewStates.Gone;
        }
    }
}
