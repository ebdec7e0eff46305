/*
 * Shows the view model's Sections in a vertical RecyclerView. It subscribes to PropertyChanged
 * when the view is created and passes each new Sections list into the existing adapter through
 * UpdateItems. OnStart asks the adapter to redraw its rows.
 */
using System.ComponentModel;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions.Adapters.Kno;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;

namespace SolnoLor.Business.Droid.Views.Kno
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true)]
	[Register("rt.pririvan.business.droid.views.kno.KnoSelftestRequirementView")]
	public class KnoSelftestRequirementView : BusyCapableMvxFragment<KnoSelftestRequirementViewModel>
	{
		[BindView(Resource.Id.KnoList)]
		protected RecyclerView knoList { get; set; }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// This layout is also used by the supervisors list, which relies on a flexbox manager
			// inside it. This fragment sets a plain LinearLayoutManager instead, so rows are
			// stacked vertically.
			var view = this.BindingInflate(Resource.Layout.view_knd, null);
			Cheeseknife.Bind(this, view);
			ViewModel.PropertyChanged += PropertyChanged;
			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			knoList.SetLayoutManager(new LinearLayoutManager(Context));
			// One adapter serves the whole lifetime of the view; RefreshAdapter swaps its items
			// instead of replacing it.
			knoList.SetAdapter(new KnoDetailsAdapter(ViewModel.Sections));
			knoList.SetItemAnimator(null);
		}

		public override void OnDestroyView()
		{
			// The adapter's own cleanup runs after the base teardown.
			base.OnDestroyView();
			(knoList.GetAdapter() as KnoDetailsAdapter)?.OnDestroy();
		}

		private void PropertyChanged(object o, PropertyChangedEventArgs args)
		{
			switch (args.PropertyName)
			{
				case nameof(KnoSelftestRequirementViewModel.Sections):
					RefreshAdapter();
					break;
			}
		}

		/// <summary>
		/// The cast throws if the adapter was swapped for another type, because UpdateItems exists
		/// only on KnoDetailsAdapter.
		/// </summary>
		private void RefreshAdapter()
		{
			((KnoDetailsAdapter)knoList.GetAdapter()).UpdateItems(ViewModel.Sections);
		}

		public override void OnStart()
		{
			base.OnStart();
			// Redraws every row on each start so that changes made while the fragment was stopped
			// appear.
			knoList.GetAdapter().NotifyDataSetChanged();
		}
	}
}
