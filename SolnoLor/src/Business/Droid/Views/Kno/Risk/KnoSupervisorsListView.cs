/*
 * Shows the view model's Sections as items centred on each line of a flexbox RecyclerView. It
 * subscribes to PropertyChanged when the view is created and passes each new Sections list into
 * the existing adapter. OnStart asks the adapter to redraw its rows.
 */
using System.ComponentModel;
using Android.Flexbox;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions.Adapters.Kno;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.Business.ViewModels.Kno.Risks;

namespace SolnoLor.Business.Droid.Views.Kno.Risk
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true)]
	[Register("rt.pririvan.business.droid.views.kno.risk.KnoSupervisorsListView")]
	public class KnoSupervisorsListView : BusyCapableMvxFragment<KnoSupervisorsListViewModel>
	{
		[BindView(Resource.Id.KnoList)]
		protected RecyclerView knoList { get; set; }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// This is the same layout the self-test requirement list uses. Here its RecyclerView
			// keeps the layout manager that the layout itself supplies.
			var view = this.BindingInflate(Resource.Layout.view_knd, null);
			Cheeseknife.Bind(this, view);
			ViewModel.PropertyChanged += PropertyChanged;
			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			// The layout's RecyclerView has to come with a FlexboxLayoutManager; only its
			// JustifyContent is changed here, so the items on each line are centred.
			base.OnViewCreated(view, savedInstanceState);
			(knoList.GetLayoutManager() as FlexboxLayoutManager).JustifyContent = JustifyContent.Center;
			// One adapter is created from the current Sections and then updated in place by
			// RefreshAdapter.
			knoList.SetAdapter(new KnoDetailsAdapter(ViewModel.Sections));
			knoList.SetItemAnimator(null);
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
				case nameof(KnoSupervisorsListViewModel.Sections):
					RefreshAdapter();
					break;
			}
		}

		/// <summary>
		/// The cast throws if the adapter is not a KnoDetailsAdapter.
		/// </summary>
		private void RefreshAdapter()
		{
			((KnoDetailsAdapter)knoList.GetAdapter()).UpdateItems(ViewModel.Sections);
		}

		public override void OnStart()
		{
			base.OnStart();
			// Redraws every row each time the fragment starts again.
			knoList.GetAdapter().NotifyDataSetChanged();
		}
	}
}
