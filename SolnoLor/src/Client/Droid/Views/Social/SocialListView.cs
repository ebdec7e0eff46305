/*
 * Displays SocialListViewModel's items in an MvxRecyclerView inside RootViewModel's content frame.
 * After binding inflation, Cheeseknife fills SocialRecycler. The fragment then listens to the view
 * model, so a change of SocialItems makes the recycler's adapter redraw every row. The listener is
 * added each time the view is created and removed when the view is destroyed, which keeps one
 * subscription per live view.
 */
using System.ComponentModel;

using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;

using CheeseBind;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V7.RecyclerView;

using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Social;
using SolnoLor.Utilities;

namespace SolnoLor.Client.Droid.Views.Social
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(SocialListViewModel), IsCacheableFragment=true)]
    [Register("solnolor.client.droid.views.social.sociallistview")]
    public class SocialListView : BusyCapableMvxFragment<SocialListViewModel>
    {
        [BindView(Resource.Id.fragment_social_list_recycler_view)]
        private MvxRecyclerView SocialRecycler;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            
            view = this.BindingInflate(Resource.Layout.fragment_social_list, null);

            // Must run after BindingInflate, because it looks up the BindView fields inside this
            // inflated view.
            Cheeseknife.Bind(this, view);

            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a SocialItems change triggers a full NotifyDataSetChanged; every other property
            // is ignored.
            if (e.PropertyName == nameof(ViewModel.SocialItems))
            {
                (SocialRecycler.Adapter as RecyclerView.Adapter).NotifyDataSetChanged();
            }
        }
    }
}
