/*
 * Declares two screens for the first and second additional detail levels. The MvvmCross presenter
 * shows each one inside the root view model's content frame and adds it to the back stack, so Back
 * returns to the previous screen. All layout, binding and behaviour come from the shared generic
 * base fragment. The two classes differ only in the view model type they are paired with.
 */
using MvvmCross.Droid.Support.V4;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions.Adapters.KND;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.Extensions;
using MvvmCross.Binding.BindingContext;
using SolnoLor.Common.ViewModels;
using Action = System.Action;
using File = System.IO.File;
using Android.Support.V4.Content;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;

namespace SolnoLor.Business.Droid.Views.Knd.Fragment
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(KndAdditionalLevelOneDetailViewModel), AddToBackStack = true)]
    [Register("solnolor.business.droid.views.knd.KndAdditionalLevelOneDetailFragment")]
    public class KndAdditionalLevelOneDetailFragment : KndAdditionalDetailFragment<KndAdditionalLevelOneDetailViewModel>
    {
    }

    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(KndAdditionalLevelTwoDetailViewModel), AddToBackStack = true)]
    [Register("solnolor.business.droid.views.knd.KndAdditionalLevelTwoDetailFragment")]
    public class KndAdditionalLevelTwoDetailFragment : KndAdditionalDetailFragment<KndAdditionalLevelTwoDetailViewModel>
    {
        private const string TAG = "KNDAdditionalLevelTwoDetailFragment";

        /// <summary>
        /// Adds nothing of its own: the view returned is exactly the one the base fragment builds
        /// for the level-two view model.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }
      
    }
}
