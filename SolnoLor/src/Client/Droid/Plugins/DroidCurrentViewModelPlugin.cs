/*
 * Finds the busy-capable view model of the screen currently shown. It looks at the fragment hosted
 * in content_frame of the current activity, and only when that activity is a BusyCapableView. It
 * returns null whenever the activity, the fragment or the view model is of another type.
 */
using SolnoLor.Client.Droid.Views;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels.Base;
using Android.Support.V7.App;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform.Core;
using MvvmCross.Platform;
using Android.Content;
using Android.App;
using Android.Graphics;

using Android.OS;
using MvvmCross.Core.ViewModels;
using Android.Support.V4.App;
using MvvmCross.Droid.Support.V4;

namespace SolnoLor.Client.Droid.Plugins
{
    public class DroidCurrentViewModelPlugin : ICurrentViewModelPlugin
    {
        public BusyCapableViewModel ViewModel
        {
            get
            {
                var activity = AppCondition.Instance.CurrentActivity;
                if (activity is BusyCapableView)
                {
                    // Only the fragment in content_frame is checked, not dialogs or child
                    // fragments.
                    var frag = (activity as BusyCapableView).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
                    if (frag is MvxFragment && (frag as MvxFragment).ViewModel is BusyCapableViewModel)
                        return (frag as MvxFragment).ViewModel as BusyCapableViewModel;
                }
                return null;
            }
        }
    }
}
