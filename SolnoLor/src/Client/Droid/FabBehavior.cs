/*
 * Lifts a floating action button out of the way while a Snackbar is shown. The Register name and
 * the (Context, IAttributeSet) constructor let layouts attach this behaviour by class name.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using Android.Views;

namespace SolnoLor.Client.Droid
{
    [Register("SolnoLor.Client.Droid.FabBehavior")]
    public class FabBehavior : CoordinatorLayout.Behavior
    {
        public FabBehavior() { }
        public FabBehavior(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public override bool LayoutDependsOn(CoordinatorLayout parent, Java.Lang.Object child, View dependency)
        {
            return dependency is Snackbar.SnackbarLayout;
        }

        public override bool OnDependentViewChanged(CoordinatorLayout parent, Java.Lang.Object child, View dependency)
        {
            FloatingActionButton FAB = child.JavaCast<FloatingActionButton>();
            // Example: a fully shown 120 px snackbar with TranslationY 0 moves the FAB up 120 px.
            // At TranslationY 120 the FAB is back at 0, and it is never moved down.
            float translationY = Math.Min(0, dependency.TranslationY - dependency.Height);
            FAB.TranslationY = translationY;
            return true;
        }
    }
}
