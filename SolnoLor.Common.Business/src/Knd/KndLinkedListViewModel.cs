/*
 * Shows a list of linked inspections deserialized from a JSON navigation parameter. Selecting an
 * entry reports a metrics event and navigates to KndDetailViewModel with that inspection's ERP id
 * and a fixed title.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Core.ViewModels;
using System.Windows.Input;
using SolnoLor.Entities.KND;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class KndLinkedListViewModel : BusyCapableViewModel
    {
        #region Types

        public class Parameter
        {
            public string SerializedList { get; set; }
        }

        #endregion


        #region Fields

        MvxCommand<LinkedInspection> _selectItem;
        ObservableCollection<LinkedInspection> _items;

        #endregion


        #region Properties

        public override string PageTitle => StringResources_Business.KndLinkedInspectionsTitle;

        public ObservableCollection<LinkedInspection> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                // The setter raises a change notification so that replacing the whole collection
                // rebinds the list view.
                RaisePropertyChanged(() => Items);
            }
        }

        public ICommand SelectItemCommand
        {
            get
            {
                // The command is created once on first access and reused afterwards.
                _selectItem = _selectItem ?? new MvxCommand<LinkedInspection>(GoToDetail);
                return _selectItem;
            }
        }

        #endregion


        #region Methods

        public void Init(Parameter param)
        {
            // Without a serialized list, Items stays null.
            if (param?.SerializedList != null)
            {
                var items = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<List<LinkedInspection>>(param.SerializedList);
                Items = new ObservableCollection<LinkedInspection>(items);
            }
        }

        void GoToDetail(LinkedInspection selectedItem)
        {
            ReportMetricaEvent(MetrikaEvents.KndDetailsOpen);

            // MvvmCross matches the anonymous object's property names to the target view model's
            // Init parameters, so erpId and title must keep these names.
            ShowViewModel<KndDetailViewModel>(new
            {
                erpId = selectedItem.InspErpid,
                title = StringResources_Business.KndDetail_LinkedInspectionTitle
            });
        }

        #endregion
    }
}
