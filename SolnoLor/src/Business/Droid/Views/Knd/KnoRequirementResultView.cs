/*
 * A requirement result screen that inflates the additional detail info layout with MvvmCross
 * bindings, so what it shows comes from the layout's bindings to KnoRequirementResultViewModel.
 * Cheeseknife.Bind runs on the inflated view. The fragment subscribes to the view model's property
 * changes each time its view is created. The overrides for view creation and destruction only pass
 * through to the base class.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Java.Lang;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Business.Droid.Extensions.Adapters.KND;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Knd;
using SolnoLor.Common;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.ViewModels;
using Action = System.Action;

namespace SolnoLor.Business.Droid.Views.Knd
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(Common.Business.ViewModels.Kno.Requirements.KnoRequirementResultViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.knd.KnoRequirementResultView")]
    public class KnoRequirementResultView : BusyCapableMvxFragment<KnoRequirementResultViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // BindingInflate with a null root returns the layout's own root view, which becomes
            // the fragment's view.
            var view = this.BindingInflate(Resource.Layout.knd_additional_detail_info, null);
            Cheeseknife.Bind(this, view);
            // This dereferences ViewModel, so it must be set before OnCreateView runs; one handler
            // is added per created view.
            ViewModel.PropertyChanged += PropertyChanged;
            return view;
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        private void PropertyChanged(object o, PropertyChangedEventArgs args)
        {
            var propertyName = args.PropertyName;
            switch (propertyName)
            {

            }
        }
    }
}
