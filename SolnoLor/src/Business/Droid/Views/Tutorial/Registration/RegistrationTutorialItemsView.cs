/*
 * Lists the tutorial items of one registration tab in a vertical RecyclerView. The adapter is
 * built from the fragment's view model when the view is created. While the fragment is started, it
 * listens to the view model and calls Activated, and each OnDataLoaded event refreshes the whole
 * list.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Common.Business.ViewModels.Tutorial.Registration;
using SolnoLor.Common.Business.ViewModels.Tutorial.StartWork.RegistrationIP;
using SolnoLor.Common.ViewModels;
using System;
using System.ComponentModel;
using Android.Support.V7.Widget;

namespace SolnoLor.Business.Droid.Views.Tutorial.Registration
{
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(RegistrationTutorialItemsViewModel), AddToBackStack = true)]
    [Android.Runtime.Register("solnolor.business.droid.views.tutorial.registration.RegistrationTutorialItemsView")]
    public class RegistrationTutorialItemsView : MvxFragment<RegistrationTutorialItemsViewModel>
    {
        [BindView(Resource.Id.listView)]
        private RecyclerView _listView;

        private TutorialItemsAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var ignore = this.BindingInflate(Resource.Layout.RegistrationTutorialItemsView, null);
            Cheeseknife.Bind(this, ignore);
            Setup();
            return ignore;
        }

        public override void OnStart()
        {
            base.OnStart();

            // Handlers are attached before Activated so that a load event raised during activation
            // is not missed. OnStop removes the same two handlers, so each start and stop cycle
            // adds and drops exactly one subscription.
            if(ViewModel != null)
            {
                ViewModel.PropertyChanged += PropertyChanged;
                ViewModel.OnDataLoaded += OnDataLoaded;
                ViewModel.Activated();
            }
        }

        public override void OnStop()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= PropertyChanged;
                ViewModel.OnDataLoaded -= OnDataLoaded;
            }
            base.OnStop();
        }

        private void Setup()
        {
            // The adapter is built from the view model, so ViewModel must already be set when
            // OnCreateView runs.
            _adapter = new TutorialItemsAdapter(ViewModel, Context);
            _listView.SetAdapter(_adapter);

            _listView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
        }

        void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }

        void OnDataLoaded(object sender, EventArgs e)
        {
            // The adapter is null only if the event arrives before Setup has run. Otherwise every
            // row is rebound, with no item-level change information.
            if(_adapter != null)
            {
                _adapter.NotifyDataSetChanged();
            }
        }
    }
}
