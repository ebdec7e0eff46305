/*
 * Fragment for a subservice screen whose content comes from bindings in its layout, with a toolbar
 * menu added on top. Setting HasOptionsMenu in OnCreateView makes the host call
 * OnCreateOptionsMenu, which swaps in the support menu. OnOptionsItemSelected then turns a tap on
 * its Headset item into HeadsetCommand.
 */
using System.Diagnostics.CodeAnalysis;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using BusyCapableMvxFragment = SolnoLor.Client.Droid.Views.Base.BusyCapableMvxFragment<SolnoLor.Common.ViewModels.CatalogSubserviceViewModel>;
using View = Android.Views.View;

namespace SolnoLor.Client.Droid.Views.CatalogDepartment
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(CatalogSubserviceViewModel))]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true, ViewModelType = typeof(CatalogSubserviceViewModel))]
    [global::Android.Runtime.Register("solnolor.client.droid.views.catalogdepartment.CatalogSubserviceView")]
    class CatalogSubserviceView : BusyCapableMvxFragment
    {
        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = this.BindingInflate(Resource.Layout.catalog_subservice_fragment_layout, null);
            // Connects fields marked with CheeseBind attributes to views in the inflated layout.
            CheeseBind.Cheeseknife.Bind(this, view);

            HasOptionsMenu = true;
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            // Removes whatever items the menu already holds, so only the support menu's items
            // show.
            menu.Clear();
            inflater.Inflate(Resource.Menu.gs_support_menu_new, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.Headset)
            {
                // The command gets no parameter.
                ViewModel.HeadsetCommand.Execute(null);
            }
            // The base call still decides the return value for every item, including Headset.
            return base.OnOptionsItemSelected(item);
        }
    }
}
