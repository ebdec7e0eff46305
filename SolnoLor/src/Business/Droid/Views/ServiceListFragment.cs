/*
 * Fragment listing service centres from a MapViewModel, created through NewInstance with that view
 * model already assigned. On creation it shows a caption only for a logged-in user whose profile
 * is not confirmed. On every resume it runs the view model's RefreshCommand.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Common.ViewModels;
using MvvmCross.Binding.Droid.Views;

namespace SolnoLor.Business.Droid.Views
{
    [Register("SolnoLor.Business.Droid.Views.ServiceListFragment")]
    public class ServiceListFragment : MvxFragment
    {
        MvxListView _list;
        private string TAG = "ServiceListFragment";

        /// <summary>
        /// The view model is set before the fragment is attached, because SetHeaderVisibility in
        /// OnCreateView reads MapViewModel without a null check.
        /// </summary>
        public static ServiceListFragment NewInstance(MapViewModel viewModel)
        {
            return new ServiceListFragment { ViewModel = viewModel };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.service_list_fragment, null);
            SetHeaderVisibility(view);
            _list = (MvxListView)view.FindViewById(Resource.Id.list_view);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // RefreshCommand runs again each time the fragment returns to the foreground, not only
            // on first display.
            if (MapViewModel != null)
                MapViewModel.RefreshCommand.Execute();
        }

        private void SetHeaderVisibility(View view)
        {
            var caption = view.FindViewById<TextView>(Resource.Id.caption_label);
            if (MapViewModel.IsLogined && !MapViewModel.PersonalData.IsConfirmedProfile)
            {
                caption.Visibility = ViewStates.Visible;
                return;
            }
            caption.Visibility = ViewStates.Gone;
        }

        MapViewModel MapViewModel => this.ViewModel as MapViewModel;
        /// <summary>
        /// Exposes the same object through IServiceCentersViewModel, which gives access to
        /// ServiceCenters and SelectedCenter.
        /// </summary>
        IServiceCentersViewModel ServiceListVM => MapViewModel;

        void list_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The selected position indexes ServiceCenters directly, so the list's items must be
            // in the same order as that collection.
            var obj = ServiceListVM.ServiceCenters[e.Position];
            ServiceListVM.SelectedCenter = obj;
        }
    }
}
