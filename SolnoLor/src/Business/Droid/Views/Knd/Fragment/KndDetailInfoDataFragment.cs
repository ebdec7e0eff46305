/*
 * Shows the sections of a detail item as a vertical list. OnCreateView inflates the bound layout
 * and lets Cheeseknife fill ListView. Once the view exists, OnViewCreated builds the adapter from
 * the view model's current item, so the list holds the sections present at that moment.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Android.Views;
using CheeseBind;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.Knd.Fragment
{
    [Register("solnolor.business.droid.views.knd.fragment.KndDetailInfoDataFragment")]

    public class KndDetailInfoDataFragment : MvxFragment
    {
        [BindView(Resource.Id.lib_detail_page_list_view)]
        protected RecyclerView ListView;

        private KndDetailPageAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.knd_detail_page, null);
            // Assigns ListView from the inflated view; Setup depends on this having run, which is
            // why it is called from OnViewCreated and not earlier.
            Cheeseknife.Bind(this, view);


            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            Setup();
        }

        void Setup()
        {
            // Any other view model type leaves the list without an adapter; otherwise Item must be
            // a DetailItem, or the cast throws.
            if (ViewModel is KndDetailViewModel viewModel)
            {
                _adapter = new KndDetailPageAdapter
                {
                    Items = ((DetailItem)viewModel.Item).Sections
                };
                ListView.SetAdapter(_adapter);
                var layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
                ListView.SetLayoutManager(layoutManager);


            }
        }
    }
}
