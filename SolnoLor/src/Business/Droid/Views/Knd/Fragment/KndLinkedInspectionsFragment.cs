/*
 * Lists the inspections linked to the current one, each with its connection type and ERP id, and
 * opens the chosen one through the view model. The adapter is built once in OnCreateView from
 * ViewModel.Items, so it shows the items present when the view was created. OnStart only
 * reattaches that same adapter together with a new vertical layout manager.
 */
using Android.OS;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using System;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions.Adapters.KND;
using SolnoLor.Business.Droid.Navigation;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.Extensions;
using System.Collections.Generic;
using CheeseBind;
using SolnoLor.Common.ViewModels;
using Action = System.Action;

namespace SolnoLor.Business.Droid.Views.Knd.Fragment
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(KndLinkedListViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.knd.KndLinkedInspectionsFragment")]
    public class KndLinkedInspectionsFragment : BusyCapableMvxFragment<KndLinkedListViewModel>
    {
        private const string TAG = nameof(KndLinkedInspectionsFragment);

        [BindView(Resource.Id.recyclerview)]
        protected RecyclerView ListView;

        KndLinkedInspectionsAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.knd_act_list_linked, null);
            Cheeseknife.Bind(this, view);


            // Runs during view creation, so ViewModel must already be set; a null view model or a
            // null Items collection makes SetupAdapter throw.
            SetupAdapter();

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            Setup();
        }

        void SetupAdapter()
        {
            var dataItems = new List<KndLinkedInspectionsAdapter.LinkedInspectionsAdapterItem>();
            foreach (var item in ViewModel.Items)
            {
                dataItems.Add(new KndLinkedInspectionsAdapter.LinkedInspectionsAdapterItem
                {
                    Type = item.ConnectionType,
                    Number = item.InspErpid
                });
            }
            _adapter = new KndLinkedInspectionsAdapter(dataItems, ClickOnItem);
        }

        void Setup()
        {
            ListView.SetAdapter(_adapter);
            var layoutManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            ListView.SetLayoutManager(layoutManager);
        }

        /// <summary>
        /// The command receives a new LinkedInspection carrying only the ERP id, with its other
        /// fields left at their defaults, so only the id reaches the view model from this click.
        /// </summary>
        void ClickOnItem(string erpId)
        {
            ViewModel.SelectItemCommand.Execute(new Entities.KND.LinkedInspection()
            {
                InspErpid = erpId
            });
        }
    }
}
