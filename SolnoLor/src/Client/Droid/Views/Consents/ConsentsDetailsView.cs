/*
 * Shows the details of one consent request as a cacheable MvvmCross fragment in the root content
 * frame, kept on the back stack. The bound layout supplies a linear list whose rows each hold a
 * checkbox. On every resume the code walks those rows and copies the name, the checked state and
 * the enabled state from the RequestedData entry with the same index.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Consents;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using CheeseBind;
using Android.Support.V7.Widget;

namespace SolnoLor.Client.Droid.Views.Consents
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, 
		ViewModelType = typeof(ConsentsDetailsViewModel), AddToBackStack = true,
		IsCacheableFragment = true)]
	[Android.Runtime.Register("solnolor.client.droid.views.consents.consentsdetailvмiew")]
	class ConsentsDetailsView : BusyCapableMvxFragment<ConsentsDetailsViewModel>
	{
        [BindView(Resource.Id.request_consents_list)]
        MvxLinearLayout _request_consents_list;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.consents_fragment_details_layout, null);

			// Fills the BindView field from the inflated view; this has to happen before OnResume
			// reads the list.
			Cheeseknife.Bind(this, view);

			return view;
		}

        public override void OnResume()
        {
            base.OnResume();

            InitRequestConsentsList();   
        }

        void InitRequestConsentsList()
        {
            // Row i pairs with RequestedData[i], so RequestedData needs at least as many entries
            // as the list has children.
            for(int i = 0; i < _request_consents_list.ChildCount; i++)
            {
                var consent = _request_consents_list.GetChildAt(i).FindViewById<AppCompatCheckBox>(Resource.Id.item_checkbox);

                consent.Checked = ViewModel.ConsentsDetails.RequestedData[i].Required;
                consent.Text = ViewModel.ConsentsDetails.RequestedData[i].Name;
                consent.Enabled = ViewModel.ConsentsDetails.RequestedData[i].IsEnabled;
            }
        }
    }
}
