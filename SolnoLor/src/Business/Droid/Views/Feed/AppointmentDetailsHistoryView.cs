/*
 * Shows an appointment's history as a data-bound fragment in the root host's content frame. It
 * also adds a headset action to the toolbar that runs the view model's HeadsetCommand.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Base;
using Fragment = Android.Support.V4.App.Fragment;

namespace SolnoLor.Business.Droid.Views.Feed
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.feed.AppointmentDetailsHistoryView")]
    public class AppointmentDetailsHistoryView : BusyCapableMvxFragment<AppointmentDetailsHistoryViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate attaches the layout's bindings to this fragment's view model. The
            // view returned by base.OnCreateView is not used.
            var view = this.BindingInflate(Resource.Layout.item_appointment_details_history, null);

            Cheeseknife.Bind(this, view);

            // Without this flag Android never calls OnCreateOptionsMenu, so the headset action
            // would not appear.
            HasOptionsMenu = true;
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.menu_book_appoinment_headset, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_headset)
            {
                // The base handler still runs afterwards for every item, this one included.
                ViewModel.HeadsetCommand.Execute(null);
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
