/*
 * Shows the contact-info editing layout and keeps its description in step with the view model:
 * each ErrorText change reruns SetupDescription, which recomputes the description's visibility.
 */
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Entities.Extensions;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(EditContactInfoViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("rt.pririvan.client.droid.views.profile.EditContactInfoView")]
    public class EditContactInfoView : BusyCapableMvxFragment<EditContactInfoViewModel>
    {
        [BindView(Resource.Id.description)]
        protected TextView Description;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var ignore = this.BindingInflate(Resource.Layout.edit_contact_info_layout, null);
            Cheeseknife.Bind(this, ignore);
            // Subscribed on every OnCreateView, and it reacts only to ErrorText.
            ViewModel.PropertyChanged += (sender, e) =>
            {
                switch(e.PropertyName)
                {
                    case "ErrorText":
                        SetupDescription();
                        break;
                }
            };
            return ignore;
        }

        private void SetupDescription()
        {
            // The null check comes first so ErrorText is not read without a view model. The flag
            // is true when there is no view model, Settings.IsEmail is set, or ErrorText has a
            // value.
            var isDescriptionVisble = ViewModel == null ||
                                      Settings.IsEmail ||
                                      ViewModel.ErrorText.HasValue();
            // The negation of that flag is what gets passed to SetBooleanVisibility.
            Utils.SetBooleanVisibility(Description, !isDescriptionVisble);
        }
    }
}
