/*
 * Lists profiling results by agency and opens a detail screen for the chosen one. On activation,
 * the list view model fetches profiling data from the content provider and maps each result to an
 * item. Each item holds the source record, its agency name and a form-indicator flag, and the view
 * is then notified. Selecting an item serializes its profiling record to JSON and passes that text
 * to the detail view model.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.KND;
using SolnoLor.Entities.KNO;
using SolnoLor.Utilities.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SolnoLor.Common.Business.ViewModels.Kno.Agency
{
    /// <summary>
    /// Row model for one profiling result; ProfilingItem keeps the source record so that selection
    /// can pass it on.
    /// </summary>
    public class KnoAgencyItemViewModel
    {
        public KnoProfilingItem ProfilingItem { get; set; }
        public bool ShowFormIndicator { get; set; }
        public string AgencyName { get; set; }
    }

    public class KnoAgencyListViewModel : BusyCapableViewModel
    {
        private readonly IKnoBusinessContentProvider _contentProvider;
        private List<KnoAgencyItemViewModel> _items;
        private MvxCommand<KnoAgencyItemViewModel> _selectItemCommand;
        public override string PageTitle => StringResources_Business.Kno_AgencyList_Screen_Title;

        private MvxCommand _goToMainScreenCommand;
        public string EmptyViewText => StringResources_Business.KNO_SearchEmptyMessage;
        public string EmptyViewSucondaryText => StringResources_Business.KNO_SearchEmptyMessage2;

        public List<KnoAgencyItemViewModel> Items
        {
            get => _items;
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        public MvxCommand<KnoAgencyItemViewModel> SelectItemCommand
        {
            get
            {
                // The command is created on first read and reused afterwards.
                _selectItemCommand = _selectItemCommand ?? new MvxCommand<KnoAgencyItemViewModel>(OnItemSelected);
                return _selectItemCommand;
            }
        }

        public IMvxCommand GoToMainScreenCommand
        {
            get
            {
                _goToMainScreenCommand = _goToMainScreenCommand ?? new MvxCommand(() => OnGoToMainScreen());
                return _goToMainScreenCommand;
            }
        }

        private void OnGoToMainScreen()
        {
            ShowViewModel<ServicesViewModel>();
        }

        public KnoAgencyListViewModel(IKnoBusinessContentProvider contentProvider)
        {
            _contentProvider = contentProvider;
            _items = new List<KnoAgencyItemViewModel>();
        }
        /// <summary>
        /// As async void, this starts LoadData on each activation without the caller awaiting it.
        /// </summary>
        public async override void Activated()
        {
            base.Activated();
            await LoadData();
        }

        private async Task LoadData()
        {
            ShowIndicator(StringResources.Loading);
            var response = await _contentProvider.GetProfiling();
            HideIndicator();
            
            // If the response check fails or Data is null, _items keeps its previous contents, yet
            // the view is still notified and DataLoaded still runs.
            if (CheckServiceResponse(response) && response.Data != null)
            {
                // The field is assigned directly rather than through Items, so change notification
                // is raised once below. A null ProfilingResults becomes an empty list.
                _items = response.Data.ProfilingResults?.Select(ConvertToVMItem).ToList();
                if (_items == null)
                {
                    _items = new List<KnoAgencyItemViewModel>();
                }
            }
            RaisePropertyChanged(() => Items);
            DataLoaded();
        }

        private KnoAgencyItemViewModel ConvertToVMItem(KnoProfilingItem x)
        {
            var item = new KnoAgencyItemViewModel
            {
                ProfilingItem = x,
                AgencyName = x.AgencyName,
                ShowFormIndicator = x.OrderStatus == KnoMandatoryStatus.MandatoryRiskCategory
            };
            return item;
        }

        private void OnItemSelected(KnoAgencyItemViewModel obj)
        {
            var jsonConvertor = MvvmCross.Platform.Mvx.Resolve<IMvxJsonConverter>();
            // The detail view model receives the record as a JSON string inside its Parameter, not
            // as an object reference.
            var serializedItem = jsonConvertor.SerializeObject(obj.ProfilingItem);
            var parameter = new KnoAgencyDetailViewModel.Parameter()
            {
                SerializedItem = serializedItem
            };
            ShowViewModel<KnoAgencyDetailViewModel>(parameter);
        }
    }
}
