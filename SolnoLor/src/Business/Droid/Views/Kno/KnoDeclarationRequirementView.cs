/*
 * Shows a view model's requirement sections in a vertical list and keeps the list in step with the
 * view model. The fragment subscribes to property changes when its layout is built, and sets a
 * linear layout manager and adapter once the view exists. New sections go into the same adapter
 * when Sections changes, and every row is redrawn each time the fragment starts. When the view is
 * destroyed, the handler and the adapter are detached.
 */
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using CheeseBind;
using SolnoLor.Business.Droid.Extensions.Adapters.Kno;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Common.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;

namespace SolnoLor.Business.Droid.Views.Kno
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.kno.KnoDeclarationRequirementView")]
    public class KnoDeclarationRequirementView : BusyCapableMvxFragment<KnoDeclarationRequirementViewModel>
    {

        [BindView(Resource.Id.knoListAgencyList)]
        protected RecyclerView knoList { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view returned here is discarded; the binding-inflated layout below is the one
            // shown.
            var ignore = base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.KnoRequirementDetailLayout, null);
            Cheeseknife.Bind(this, view);
            ViewModel.PropertyChanged += PropertyChanged;
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            knoList.SetLayoutManager(new LinearLayoutManager(this.Context));
            knoList.SetAdapter(new KnoDetailsAdapter(ViewModel.Sections));
            // With no item animator, updates replace rows without change animations.
            knoList.SetItemAnimator(null);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            ViewModel.PropertyChanged -= PropertyChanged;
            (knoList.GetAdapter() as KnoDetailsAdapter)?.OnDestroy();
        }

        private void PropertyChanged(object o, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(KnoDeclarationRequirementViewModel.Sections):
                    RefreshAdapter();
                    break;
            }
        }

        private void RefreshAdapter()
        {
            ((KnoDetailsAdapter)knoList.GetAdapter()).UpdateItems(ViewModel.Sections);
        }

        public override void OnStart()
        {
            base.OnStart();
            // Rebinds every row each time the fragment starts, not only when Sections changes.
            knoList.GetAdapter().NotifyDataSetChanged();
        }
    }
}
