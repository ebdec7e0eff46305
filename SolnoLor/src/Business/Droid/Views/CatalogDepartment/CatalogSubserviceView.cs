/*
 * Shows a subservice screen with its own toolbar menu under the root or unauthorized host;
 * choosing the headset action runs the view model's HeadsetCommand.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Business.Droid.Views.CatalogDepartment
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(CatalogSubserviceViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.catalogdepartment.CatalogSubserviceView")]
    class CatalogSubserviceView : BusyCapableMvxFragment<CatalogSubserviceViewModel>
    {
        public override bool ReplaceFragment => true;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.fragment_catalog_subservice, null);
            Cheeseknife.Bind(this, view);
            // Without this flag, the fragment's OnCreateOptionsMenu and OnOptionsItemSelected are
            // not called.
            HasOptionsMenu = true;
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Clearing first drops items already in the menu, so the toolbar shows only this
            // fragment's actions.
            menu.Clear();
            inflater.Inflate(Resource.Menu.toolbar_catalog_subservice, menu);

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if(item.ItemId == Resource.Id.action_headset)
            {
                // The command gets no parameter; the base handler still runs afterward and
                // supplies the return value.
                ViewModel.HeadsetCommand.Execute(null);
            }
            return base.OnOptionsItemSelected(item);
        }

    }
}
