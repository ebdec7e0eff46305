/*
 * Lists the view model's Sections in a RecyclerView that loads more items when scrolled to its
 * end, with an optional bottom appeal button. The fragment subscribes to PropertyChanged when its
 * view is created. A change to Sections pushes the new list into the existing adapter and resets
 * the scroll listener, and a change to BottomAppealButton updates the button's visibility, text,
 * enabled state and colour. Reaching the end of the list calls LoadMore only while CanLoadMore is
 * true.
 */
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.Adapters.Kno;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.Business.ViewModels.Kno.Risks;

namespace SolnoLor.Business.Droid.Views.Kno
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true)]
	[Register("rt.pririvan.business.droid.views.kno.KnoRiskDetailView")]
	public class KnoRiskDetailView : BusyCapableMvxFragment<KnoRiskDetailViewModel>
	{
		private EndlessScrollListener _scrollListener;
		private LinearLayoutManager _manager;

		[BindView(Resource.Id.KnoList)]
		protected RecyclerView knoList { get; set; }

		[BindView(Resource.Id.BottomAppealLayout)]
		protected View BottomAppealLayout { get; set; }

		[BindView(Resource.Id.BottomButton)]
		protected Button BottomAppealButton { get; set; }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// Inflated with binding and no parent; the [BindView] properties are filled from this
			// view on the next line.
			var view = this.BindingInflate(2130968978, null);
			Cheeseknife.Bind(this, view);
			ViewModel.PropertyChanged += PropertyChanged;
			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// The manager is kept in a field because the scroll listener is built from it, so it
			// has to exist before SetScrollListener runs.
			_manager = new RecyclerViewFixLayoutManager(Context);
			knoList.SetLayoutManager(_manager);
			// The adapter is created once from the current Sections; later changes go through
			// UpdateItems instead of a new adapter.
			knoList.SetAdapter(new KnoDetailsAdapter(ViewModel.Sections));
			// With no item animator, updates to the list are applied without animation.
			knoList.SetItemAnimator(null);
			BottomAppealButton.Click += (sender, args) =>
			{
				// The button model can be null, in which case a tap does nothing.
				ViewModel.BottomAppealButton?.OnOnSelectItemHandler();
			};

			SetScrollListener();
		}

		private void SetScrollListener()
		{
			_scrollListener = new EndlessScrollListener(_manager);
			_scrollListener.OnEnd += (sender, e) =>
			{
				// The end can be reached repeatedly; LoadMore is requested only while the view
				// model reports more to load.
				if (ViewModel.CanLoadMore)
					ViewModel.LoadMore();
			};
			knoList.AddOnScrollListener(_scrollListener);
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			(knoList.GetAdapter() as KnoDetailsAdapter)?.OnDestroy();
		}

		private void PropertyChanged(object o, PropertyChangedEventArgs args)
		{
			switch (args.PropertyName)
			{
				case nameof(KnoRiskDetailViewModel.Sections):
					RefreshAdapter();
					break;
				case nameof(KnoRiskDetailViewModel.BottomAppealButton):
					UpdateBottomButton();
					break;
			}
		}

		private void UpdateBottomButton()
		{
			var context = Context;
			// Context is needed for the colour lookups; without it the method returns and leaves
			// the button as it was.
			if (context == null) return;

			// The whole layout is hidden when there is no button model, and its text and colours
			// are then left untouched.
			Utils.SetBooleanVisibility(BottomAppealLayout, ViewModel.BottomAppealButton != null);

			if (ViewModel.BottomAppealButton == null) return;
			BottomAppealButton.Text = ViewModel.BottomAppealButton.Title;
			BottomAppealButton.Enabled = ViewModel.BottomAppealButton.ButtonEnabled;
			// An enabled button gets the accent colour, and a disabled one gets the disabled text
			// colour.
			BottomAppealButton.SetTextColor(ViewModel.BottomAppealButton.ButtonEnabled ? new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.colorAccent)) : new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.disabledTextColor)));
		}

		private void RefreshAdapter()
		{
			// Reset before the new items go in, so end detection starts again for the replaced
			// list rather than using the old list's total.
			_scrollListener.ResetPreviousTotal();
			((KnoDetailsAdapter)knoList.GetAdapter()).UpdateItems(ViewModel.Sections);
		}

		public override void OnStart()
		{
			base.OnStart();
			// Refreshes the rows each time the fragment starts, such as when it returns from the
			// back stack.
			knoList.GetAdapter().NotifyDataSetChanged();
		}
	}

}
