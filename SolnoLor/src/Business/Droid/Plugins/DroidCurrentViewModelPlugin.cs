/*
 * Finds the view model of the fragment shown in the current activity's content frame. It returns
 * null unless the activity is a BusyCapableView and that fragment is an MvxFragment whose view
 * model is a BusyCapableViewModel.
 */
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Business.Droid.Plugins
{
    public class DroidCurrentViewModelPlugin : ICurrentViewModelPlugin
    {
        public BusyCapableViewModel ViewModel
        {
            get
            {
                var ui = AppCondition.Instance.CurrentActivity;
                if (ui is BusyCapableView)
                {
                    var f = (ui as BusyCapableView).SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
                    if (f is MvxFragment && (f as MvxFragment).ViewModel is BusyCapableViewModel)
                        return (f as MvxFragment).ViewModel as BusyCapableViewModel;
                }
                return null;
            }
        }
    }
}
