/*
 * Shows the result sections of a detail item as a vertical list, using the same layout and adapter
 * type as the info data screen. The adapter is rebuilt in OnStart. Each time the fragment starts
 * again, it takes the view model's current ResultSections and replaces the previous adapter and
 * layout manager.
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
    [Register("solnolor.business.droid.views.knd.fragment.KndDetailResultsFragment")]

    public class KndDetailResultsFragment : MvxFragment
    {
        [BindView(Resource.Id.lib_detail_page_list_view)]
        protected RecyclerView ListView;

        private KndDetailPageAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.knd_detail_page, null);
            Cheeseknife.Bind(this, view);


            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            Setup();
        }

        void Setup()
        {
            // Any other view model type leaves the list empty; ResultSections is read from Item
            // without a cast, unlike the info data screen.
            if (ViewModel is KndDetailViewModel viewModel)
            {
                _adapter = new KndDetailPageAdapter
                {
                    Items = viewModel.Item.ResultSections
                };
                ListView.SetAdapter(_adapter);
                var layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
                ListView.SetLayoutManager(layoutManager);


            }
        }
    }
}
