/*
 * Shows a list of services for a map view model passed in through NewInstance, with the layout's
 * header text hidden. Each time the fragment resumes, it executes the view model's RefreshCommand
 * so the list reloads.
 */
using Acr.UserDialogs;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.AppCompat;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Client.Droid.Converters;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    public class ServiceListFragment : MvxFragment
    {
        private const string TAG = "ServiceListFragment";
        private MvxListView _list;

        public static ServiceListFragment NewInstance(MapViewModel viewModel)
        {
            // The view model is set directly on the new fragment rather than supplied by the
            // framework. A fragment created another way has no MapViewModel, so OnResume skips the
            // refresh.
            return new ServiceListFragment { ViewModel = viewModel };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.custom_service_list, null);

            SetHeaderVisibility(view);

            _list = view.FindViewById<MvxListView>(Resource.Id.filterList);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // MapViewModel is null when ViewModel is not a MapViewModel; the refresh is then
            // skipped.
            MapViewModel?.RefreshCommand.Execute();
        }

        private void SetHeaderVisibility(View view)
        {
            var textView = view.FindViewById<TextView>(Resource.Id.myaddtext);
            // The header text is hidden in every case.
            Utils.SetBooleanVisibility(textView, false);
        }

        private MapViewModel MapViewModel => ViewModel as MapViewModel;

        private void list_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {

        }
    }
}
