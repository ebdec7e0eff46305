// Stand-in for RecyclerViewAnimators (plain host stand-in): the item animator keeps its settings and animates nothing.
using Android.Views.Animations;

namespace RecyclerViewAnimators
{
    internal class RecyclerViewAnimatorsNamespace
    {
    }
}

namespace RecyclerViewAnimators.Animators
{
    public class SlideInUpAnimator : Android.Support.V7.Widget.DefaultItemAnimator
    {
        public SlideInUpAnimator()
        {
        }

        public SlideInUpAnimator(IInterpolator interpolator)
        {
            Interpolator = interpolator;
        }

        public IInterpolator Interpolator { get; }
    }
}

namespace RecyclerViewAnimators.Helper
{
    internal class RecyclerViewAnimatorsHelperNamespace
    {
    }
}
