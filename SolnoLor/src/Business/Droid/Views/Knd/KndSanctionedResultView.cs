/*
 * Shows result sections in a RecyclerView through KnoDetailsAdapter and keeps them current. Each
 * Sections notification from the view model pushes the new sections into the existing adapter and
 * updates the complaint button's visibility. The adapter is created when the view is created and
 * released in OnDestroyView.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Extensions.Adapters.Kno;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.ViewModels;
using static Android.App.ActionBar;
using System.ComponentModel;
using Android.OS;
using Android.Widget;
using Android.Flexbox;

namespace SolnoLor.Business.Droid.Views.Knd
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(KndSanctionedResultViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.knd.KndSanctionedResultViewModel")]
    public class KndSanctionedResultView : BusyCapableMvxFragment<KndSanctionedResultViewModel>
    {
        [BindView(Resource.Id.kno_admin_cases)]
        protected RecyclerView knoList { get; set; }

        [BindView(Resource.Id.kno_letter_btn)]
        protected Button complaintBtn { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.view_kno_sanctioned_result, null);
            Cheeseknife.Bind(this, view);

            ViewModel.PropertyChanged += PropertyChanged;

            return view;
        }
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            (knoList.GetLayoutManager() as FlexboxLayoutManager).JustifyContent = JustifyContent.Center;
            knoList.SetAdapter(new KnoDetailsAdapter(ViewModel.Sections));
            // With no item animator, updates replace rows without change animations.
            knoList.SetItemAnimator(null);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            var adapter = knoList.GetAdapter() as KnoDetailsAdapter;
            // Lets the adapter release what it holds; the null check covers a missing adapter or
            // one of another type.
            adapter?.OnDestroy();
        }

        private void PropertyChanged(object o, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(KndSanctionedResultViewModel.Sections):
                    RefreshAdapter();
                    // The button's visibility is set only when a Sections notification arrives,
                    // not when the view is created.
                    complaintBtn.Visibility = ViewModel.IsComplainButtonVisible ? ViewStates.Visible : ViewStates.Gone;
                    break;
            }
        }

        private void RefreshAdapter()
        {
            var adapter = knoList.GetAdapter() as KnoDetailsAdapter;
            // Feeds the new sections into the adapter set in OnViewCreated instead of creating a
            // new one.
            adapter.UpdateItems(ViewModel.Sections);
        }
    }
}
