/*
 * Shows and stores the search filter settings. The service-type filter is kept in `Settings` as
 * one of four keys and shown through `AdmLevelMap` as a display label. The online-only flag is
 * passed straight through to `Settings`. `ChangeServiceTypeCommand` opens an action sheet, and the
 * option the user picks writes its key back through `ServicesType`.
 */
using System.Collections.Generic;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;

using MvvmCross.Platform;

namespace SolnoLor.Common.ViewModels.Search
{
    public class SearchSettingsViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Maps each stored service-type key to its display label; both the getter and the action
        /// sheet below look labels up here.
        /// </summary>
        public readonly Dictionary<string, string> AdmLevelMap = new Dictionary<string, string>()
        {
            {"ALL", "Все услуги"},
            {"FEDERAL", "Федеральные"},
            {"MUNICIPAL", "Муниципальные"},
            {"REGIONAL", "Региональные"}
        };

        private MvxCommand _changeServicesTypeCommand;

        public override string PageTitle => StringResources.Search_SearchSettings;

        public string ServicesType
        {
            // Returns the label, not the key, and throws `KeyNotFoundException` if the stored
            // setting is not one of the four keys.
            get { return AdmLevelMap[Settings.SearchSettingsServiceType]; }
            // Takes a key, not a label, so passing the getter's value back in is ignored.
            set
            {
                // Unknown keys are dropped without an error or a change notification.
                if (AdmLevelMap.ContainsKey(value))
                {
                    Settings.SearchSettingsServiceType = value;
                    RaisePropertyChanged(() => ServicesType);
                }
            }
        }

        public bool OnlyOnlineServices
        {
            get { return Settings.SearchSettingsOnlineOnly; }
            set
            {
                Settings.SearchSettingsOnlineOnly = value;
                RaisePropertyChanged(() => OnlyOnlineServices);
            }
        }

        public System.Windows.Input.ICommand ChangeServiceTypeCommand
        {
            get
            {
                // Creates the command on first access and reuses it afterwards.
                _changeServicesTypeCommand = _changeServicesTypeCommand ?? new MvxCommand(DoChangeServicesTypeCommand);
                return _changeServicesTypeCommand;
            }
        }

        private void DoChangeServicesTypeCommand()
        {
            // Each option's callback sets `ServicesType` to its key, which persists it and
            // notifies the view; cancel does nothing.
            Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfig()
            {
                Title = "Выберите тип услуг:",
                Options = new[]
                {
                    new ActionSheetOption(AdmLevelMap["ALL"], () => { ServicesType = "ALL"; }),
                    new ActionSheetOption(AdmLevelMap["FEDERAL"], () => { ServicesType = "FEDERAL"; }),
                    new ActionSheetOption(AdmLevelMap["MUNICIPAL"], () => { ServicesType = "MUNICIPAL"; }),
                    new ActionSheetOption(AdmLevelMap["REGIONAL"], () => { ServicesType = "REGIONAL"; })
                },
                Cancel = new ActionSheetOption(StringResources.Cancel, () => { })
            });
        }
    }
}
