/*
 * Shows the violation-reason page for GibddFineViolationReasonViewModel inside the root activity's
 * content frame, on the back stack and cached. OnCreateView discards the base result,
 * binding-inflates fragment_fine_violation_reason so the layout's bindings read the view model,
 * and runs Cheeseknife.Bind against that view before returning it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V7.AppCompat;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Business.Droid.Views.CustomServices
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(GibddFineViolationReasonViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.customServices.GibddFineViolationReasonView")]
    public class GibddFineViolationReasonView : BusyCapableMvxFragment<GibddFineViolationReasonViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view =
                this.BindingInflate(Resource.Layout.fragment_fine_violation_reason, null);

            Cheeseknife.Bind(this, view);

            return view;
        }
    }
}
