/*
 * Shows one item as swipeable tab pages: an info page always, and a results page and a documents
 * page only when the item has them. Pages are built when the view model raises a change for Item,
 * not at creation, so the pager stays empty until then. A change to PlaceholderHidden swaps an
 * empty-state layer with the pager and divider. On stop, the key of the current tab is written to
 * SelectedTab, and the next page rebuild uses it to reselect that tab.
 */
using System.ComponentModel;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Business.Droid.Extensions.Adapters.Tabs;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Business.Droid.Views.Knd.Fragment;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.Business.ViewModels.Knd;

namespace SolnoLor.Business.Droid.Views.Knd
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true)]
	[Register("rt.pririvan.business.droid.views.knd.KndItemDetailView")]
	public class KndItemDetailView : BusyCapableMvxFragment<KndDetailViewModel>
	{
		/// <summary>
		/// Replaced on every page rebuild and cleared in OnDestroy.
		/// </summary>
		private KndDetailPageAdapter _adapter;

		[BindView(Resource.Id.KndDetailTabs)]
		protected TabLayout TabView;

		[BindView(Resource.Id.EventDivider)]
		protected View Divider;

		[BindView(Resource.Id.ViewPager)]
		protected ViewPager ViewPager;

		[BindView(Resource.Id.knd_item_detail_empty_layer)]
		protected View EmptyLayer;

		[BindView(Resource.Id.knd_item_detail_empty_text)]
		protected TextView EmptyText;

		private string TAG = "KndItemDetailView";

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			// The layout is inflated with MvvmCross binding, so its bindings attach to ViewModel.
			// The [BindView] fields are filled only on the next line, so none of them can be
			// touched before it.
			view = this.BindingInflate(Resource.Layout.fragment_knd_item_detail, container, false);
			Cheeseknife.Bind(this, view);
			// Set once here, because the change handler reacts only to Item and PlaceholderHidden.
			EmptyText.Text = ViewModel.PlaceholderText;
			return view;
		}

		public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
		{
			// Subscribed here without base.OnViewCreated; removed again in OnDestroyView.
			ViewModel.PropertyChanged += OnPropertyChanged;
		}

		public override void OnDestroyView()
		{
			// Removed before the base teardown, so no Item or PlaceholderHidden change can reach
			// the pager, tabs or layers while they are being destroyed.
			ViewModel.PropertyChanged -= OnPropertyChanged;
			base.OnDestroyView();
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(KndDetailViewModel.Item))
			{
				SetupPages();
				PrepareTitle();
			}

			if (e.PropertyName == nameof(KndDetailViewModel.PlaceholderHidden))
			{
				// For example, PlaceholderHidden false gives visible true, so EmptyLayer is shown
				// while ViewPager and Divider are gone.
				bool visible = !ViewModel.PlaceholderHidden;
				EmptyLayer.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
				ViewPager.Visibility = visible ? ViewStates.Gone : ViewStates.Visible;
				// SetupPages also sets Divider, so the last of the two handlers to run decides
				// whether it shows.
				Divider.Visibility = visible ? ViewStates.Gone : ViewStates.Visible;
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			_adapter = null;
		}

		public override void OnStop()
		{
			base.OnStop();
			// The pager's current position is used as an index into Tabs, and the key stored there
			// is what SetupPages looks up later.
			ViewModel.SelectedTab = KndDetailViewModel.Tabs[ViewPager.CurrentItem].Key;
		}

		private void SetupPages()
		{
			// Item can change while the fragment is not attached, and building pages needs
			// Activity and ChildFragmentManager.
			if (!IsAdded)
			{
				return;
			}

			// The info page comes first in every case and shares this fragment's ViewModel.
			var fragments = new System.Collections.Generic.List<MvvmCross.Droid.Support.V4.MvxCachingFragmentStatePagerAdapter.FragmentInfo>
			{
				new MvvmCross.Droid.Support.V4.MvxCachingFragmentStatePagerAdapter.FragmentInfo(KndDetailViewModel.Tabs[0].Name, "details_tag", typeof(KndDetailInfoDataFragment), ViewModel)
			};

			if (ViewModel.Item.HasResults)
			{
				fragments.Add(new MvvmCross.Droid.Support.V4.MvxCachingFragmentStatePagerAdapter.FragmentInfo(KndDetailViewModel.Tabs[1].Name, "results_tag", typeof(KndDetailResultsFragment), ViewModel));
			}

			// The documents page gets its own view model type, built from a parameter object, and
			// does not share ViewModel.
			if (ViewModel.Item.HasDocuments)
			{
				var serializer = Mvx.Resolve<IMvxJsonConverter>();
				// The list travels inside the parameter as a JSON string, made by the registered
				// IMvxJsonConverter, together with ErpId.
				var serializedGeps = serializer.SerializeObject(ViewModel.Item.GepsInfoList);

				fragments.Add(new MvvmCross.Droid.Support.V4.MvxCachingFragmentStatePagerAdapter.FragmentInfo(KndDetailViewModel.Tabs[2].Name, "documents_tag", typeof(KndDocumentsFragment), typeof(KndDocumentsViewModel), new KndDocumentsViewModel.Parameter
				{
					SerializedGepsList = serializedGeps,
					ErpId = ViewModel.ErpId
				}));
			}

			// A new adapter is built on each Item change and replaces the old one on the pager.
			_adapter = new KndDetailPageAdapter(Activity, ChildFragmentManager, fragments);
			ViewPager.Adapter = _adapter;
			// With only the info page, for example when HasResults and HasDocuments are both
			// false, the tab strip and the divider are hidden.
			TabView.Visibility = (ViewModel.Item.HasResults || ViewModel.Item.HasDocuments) ? ViewStates.Visible : ViewStates.Gone;
			Divider.Visibility = (ViewModel.Item.HasResults || ViewModel.Item.HasDocuments) ? ViewStates.Visible : ViewStates.Gone;

			TabView.SetupWithViewPager(ViewPager);

			// If no entry in Tabs has the stored key, FindIndex returns -1. Passing false switches
			// to the tab without a scroll animation.
			var idx = KndDetailViewModel.Tabs.FindIndex(x => x.Key == ViewModel.SelectedTab);
			ViewPager.SetCurrentItem(idx, false);
		}
	}
}
