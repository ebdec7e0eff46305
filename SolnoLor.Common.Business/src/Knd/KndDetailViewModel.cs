/*
 * Shows the details of one item, looked up by an ERP id, as a view model with three tabs. Init
 * stores the id and an optional title from the navigation parameter. Activated then fetches the
 * item from the content provider, wraps the first result in a KndDetailItem and raises change
 * notifications. On later activations for the same id, it re-raises notifications instead of
 * fetching again. PageTitle prefers the title passed in over the loaded item's title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform.Core;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.KND;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class DetailTabItem
	{
	    public string Key;
        public string Name;
	}

    public class KndDetailViewModel : BusyCapableViewModel
    {
        private readonly IKndContentProvider _kndContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;
        private KndItemNew _orignItem;
        private string _erpId;
        private KndDetailItem _item;
        private string _linkedTitle;
        /// <summary>
        /// Starts on the "data" tab, the key of the first entry in Tabs.
        /// </summary>
        private string selectedTab = "data";

        public KndDetailViewModel(IKndContentProvider contentProvider, ICommonObjectsService commonObjectsService)
        {
            _kndContentProvider = contentProvider;
            _commonObjectsService = commonObjectsService;
            PlaceholderText = StringResources_Business.KndDetail_InspEmpty;
        }

        public string SelectedTab
        {
            get
            {
                return selectedTab; 
            }
            set
            {
                selectedTab = value;
                RaisePropertyChanged(() => SelectedTab);
            }
        }

        public string ErpId
        {
            get
            {
                return _erpId;
            }
        }

        public KndDetailItem Item
        {
            // Until an item is loaded, each read builds a new empty KndDetailItem rather than
            // returning null, and that object is not stored.
            get { return _item ?? (new KndDetailItem(new KndItemNew(),this)); }
            set
            {
                _item = value; RaisePropertyChanged(() => Item);
            }
        }

	    public bool OrignItemLoaded
	    {
	        get { return _orignItem != null; }
	    }

	    /// <summary>
	    /// Builds a new list on every access, and its Key values are the strings SelectedTab holds.
	    /// </summary>
	    public static List<DetailTabItem> Tabs
	    {
	        get
	        {
                return new List<DetailTabItem>() { 
                    new DetailTabItem(){
                        Name = StringResources_Business.Data,
                        Key = "data",
                    },
					new DetailTabItem(){
                        Name = StringResources_Business.Check_Results,
                        Key = "results",
                    },
                    new DetailTabItem(){
                        Name = StringResources_Business.KndItem_Tabs_Documents,
                        Key = "docs",
                    },                    
                };
	        }
	    }

        public override string PageTitle
        {
            // A title passed to Init always wins; without one the loaded item's title is used, or
            // an empty string before loading.
            get { return _linkedTitle ?? (OrignItemLoaded ? Item.Title : ""); }
        }

        /// <summary>
        /// Only non-null values overwrite the stored id and title, so a null param or null fields
        /// keep any earlier values.
        /// </summary>
        public void Init(Parameter param)
        {
            if (param?.erpid != null)
            {
                _erpId = param.erpid;
            }

            if (param?.title != null)
            {
                _linkedTitle = param.title;
            }
        }

        public override async void Activated()
        {
            base.Activated();

            // Skips the fetch when data is already loaded for this same id and only refreshes
            // bindings.
            if (IsDataLoaded && Item.ErpId == _erpId)
            {
                RaisePropertyChanged(() => Item);
                RaisePropertyChanged(() => PageTitle);
                return;
            }

            ShowIndicator(StringResources.Loading);
            var kndItemResponse = await _kndContentProvider.GetKndItemDetails(_erpId);
            HideIndicator();
            if (CheckServiceResponse(kndItemResponse))
            {
                // A null Data list ends the call without showing the placeholder.
                if (kndItemResponse.Data == null)
                {
                    return;
                }
                
                var kndItem = kndItemResponse.Data.FirstOrDefault();
                // An empty list or a first item without an Erpid counts as "nothing found" and
                // shows the placeholder.
                if (kndItem == null || kndItem.Erpid == null)
                {
                    PlaceholderHidden = false;
                    RaisePropertyChanged(() => PlaceholderHidden);
                    return;
                }

                // _orignItem is set before PageTitle is raised, so OrignItemLoaded is already true
                // and the item's title can be used.
                _orignItem = kndItem;
                Item = new KndDetailItem(_orignItem, this);
                RaisePropertyChanged(() => PageTitle);
                
                DataLoaded();
            }      
        }

        public class Parameter
        {
            public string erpid { get; set; }
            public string title { get; set; }
        }
    }

    public class GepsShortInfo {
        public string MessageId { get; set; }

        public int OrderStatusId { get; set; }
    
    }
}
