/*
 * Shows a view model's detail sections in a centered flexbox list, with an underlined link text
 * below. The fragment subscribes to the view model's property changes when its layout is built and
 * fills the adapter once the view exists. Each change to Sections pushes the new sections into
 * that same adapter. When the view is torn down, the handler is detached and the adapter is told
 * to clean up.
 */
using System.ComponentModel;
using Android.App;
using Android.Flexbox;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Droid.Support.Fragment;
using SolnoLor.Business.Droid.Extensions.Adapters.Kno;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Agency;
using SolnoLor.Common.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using SolnoLor.Common.Business.ViewModels.Kno;

namespace SolnoLor.Business.Droid.Views.Kno
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.kno.KnoAgencyDetailView")]
    public class KnoAgencyDetailView : BusyCapableMvxFragment<KnoAgencyDetailViewModel>
    {
        [BindView(Resource.Id.knoListAgencyList)]
        protected RecyclerView knoList { get; set; }

        [BindView(Resource.Id.textKnoLink)]
        protected TextView linkText { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call still runs, but the view it returns is discarded in favor of the
            // binding-inflated layout below.
            var ignore = base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.KnoAgencyDetailLayout, null);
            // Fills the BindView properties from the inflated view, so it must run before anything
            // touches knoList or linkText.
            Cheeseknife.Bind(this, view);
            ViewModel.PropertyChanged += PropertyChanged;
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            (knoList.GetLayoutManager() as FlexboxLayoutManager).JustifyContent = JustifyContent.Center;
            knoList.SetAdapter(new KnoDetailsAdapter(ViewModel.Sections));
            knoList.SetItemAnimator(null);

            SpannableString text = new SpannableString(ViewModel.MessageLinkText);
            // The underline spans from index 0 to the full length, so the whole link text is
            // underlined.
            text.SetSpan(new UnderlineSpan(), 0, text.Length(), 0);
            linkText.TextFormatted = text;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Pairs with the subscription in OnCreateView, so a re-created view does not add a
            // second handler.
            ViewModel.PropertyChanged -= PropertyChanged;
            (knoList.GetAdapter() as KnoDetailsAdapter)?.OnDestroy();
        }

        private void PropertyChanged(object o, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(ViewModel.Sections):
                    RefreshAdapter();
                    break;
            }
        }

        private void RefreshAdapter()
        {
            ((KnoDetailsAdapter)knoList.GetAdapter()).UpdateItems(ViewModel.Sections);
        }
    }
}
