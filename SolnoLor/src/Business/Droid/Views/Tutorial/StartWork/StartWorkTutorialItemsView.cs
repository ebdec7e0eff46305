/*
 * One page of the start-work tutorial pager, holding a RecyclerView whose adapter reads items
 * straight from StartWorkTutorialItemsViewModel. While the fragment is started it listens to the
 * view model and calls Activated. It refreshes the list whenever OnDataLoaded fires.
 * StartWorkTutorialTabsView creates these pages, each with a view model already set up for one
 * tab.
 */
using System;
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.CustomView;
using SolnoLor.Common.Business.ViewModels.Tutorial.StartWork;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.Tutorial.StartWork;
using SolnoLor.Business.Droid.Extensions;
using ViewStates = Android.Views.ViewStates;

namespace SolnoLor.Business.Droid.Views.Tutorial.StartWork
{
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(StartWorkTutorialItemsViewModel))]
	[Register("solnolor.business.droid.views.tutorial.startWork.StartWorkTutorialItemsView")]
	public class StartWorkTutorialItemsView : MvxFragment<StartWorkTutorialItemsViewModel>
	{
		/// <summary>
		/// Filled by Cheeseknife.Bind in OnCreateView and null until then.
		/// </summary>
		[BindView(Resource.Id.list)]
		RecyclerView _listView;

		/// <summary>
		/// Built in Setup, one per created view. It is handed the view model itself rather than a
		/// copy of the items, so it must be told to redraw when data arrives.
		/// </summary>
		TutorialItemsAdapter _adapter;

		#region Lifecycle

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = this.BindingInflate(Resource.Layout.fragment_tutorial_items, null);
			// Must run before Setup, or _listView is still null when the adapter is attached.
			Cheeseknife.Bind(this, view);
			Setup();

			return view;
		}

		public override void OnStart()
		{
			base.OnStart();

			if (ViewModel != null)
			{
				// Handlers are attached in OnStart and removed in OnStop. A stopped fragment then
				// gets no updates, and a restart does not subscribe twice.
				ViewModel.PropertyChanged += PropertyChanged;
				ViewModel.OnDataLoaded += OnDataLoaded;
				// Called on every start, after the handlers are attached, so a data-loaded event
				// raised from it reaches this view.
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

		#endregion

		#region Setup

		void Setup()
		{
		    _adapter = new TutorialItemsAdapter(ViewModel, Context);
		    _listView.SetAdapter(_adapter);
            // The layout manager uses the host Activity as context and stacks items vertically.
            _listView.SetLayoutManager(new LinearLayoutManager(Activity));
        }

		#endregion

		#region Functions

		/// <summary>
		/// Empty. Property changes do not touch this view; only OnDataLoaded refreshes the list.
		/// </summary>
		void PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		#endregion

		#region EventHandlers

		void OnDataLoaded(object sender, EventArgs e)
		{
			// Guards against the event arriving before Setup has created the adapter.
			if (_adapter != null)
				_adapter.NotifyDataSetChanged();
		}

		#endregion
	}
}
