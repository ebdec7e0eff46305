/*
 * Shows the survey screen as a data-bound fragment in the root host's content frame, added to the
 * back stack. BindingInflate ties the layout's bindings to SurveyViewModel, and CheeseBind then
 * runs on the inflated view.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.Survey
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.survey.SurveyView")]
    public class SurveyView : BusyCapableMvxFragment<SurveyViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.item_survey, null);
            Cheeseknife.Bind(this, view);

            return view;
        }
    }
}
