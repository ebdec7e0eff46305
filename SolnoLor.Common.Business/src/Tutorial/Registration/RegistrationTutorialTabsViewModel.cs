/*
 * Hosts the registration tutorial tabs: it supplies titles, a lazily built list of two tab
 * descriptors, the selected tab type and a support command. Init with true resets the selection to
 * Employee; with false the field keeps whatever value it has, the enum default on a new instance.
 * Tab descriptors are created on the first Tabs read, and the same list is returned afterwards.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.Tutorial.Registration;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels.Tutorial.Registration
{
    public class RegistrationTutorialTabsViewModel : BusyCapableViewModel
    {
        private RegistartionTutorialTabType _selectedRegistartionTutorialTabType;

        private List<RegistrationTutorialTabItem> _tabItems = new List<RegistrationTutorialTabItem>();

        public override string PageTitle => StringResources_Business.RegistrationTutorialTitle;

        public string HeaderTitle => StringResources_Business.AboutRegistrationTutorial_Header;

        private MvxCommand _supportCommand;

        /// <summary>
        /// Declared with new, hiding the base member of that name; the command is created on first
        /// read and cached.
        /// </summary>
        public new ICommand SupportCommand
        {
            get
            {
                _supportCommand = _supportCommand ?? new MvxCommand(DoSupportCommand);
                return _supportCommand;
            }
        }

        public void Init(bool isReload)
        {
            if (isReload)
            {
                // Written to the field directly, so no change notification is raised for
                // SelectedRegistartionTutorialTabType here.
                _selectedRegistartionTutorialTabType = RegistartionTutorialTabType.Employee;
            }
        }

        public RegistartionTutorialTabType SelectedRegistartionTutorialTabType
        {
            get => _selectedRegistartionTutorialTabType;
            set
            {
                _selectedRegistartionTutorialTabType = value;
                RaisePropertyChanged(() => SelectedRegistartionTutorialTabType);
            }
        }

        public List<RegistrationTutorialTabItem> Tabs
        {
            get
            {
                // Lazy build: the first read fills Employee then Manager, and that order is the
                // tab order bindings see.
                if (_tabItems.Count == 0)
                {
                    InitTabItems();
                }

                return _tabItems;
            }
        }

        /// <summary>
        /// Same event and navigation as the support action on the items view model: an FAQ-open
        /// metric with the Unauthorized source, then the support screen.
        /// </summary>
        public void DoSupportCommand()
        {
            ReportMetricaEvent(
                MetrikaEvents.Params.FaqScreenOpen,
                new MetricaParameter
                {
                    Parameters =
                    {
                        {
                            MetrikaEvents.Params.SourceScreenParam,
                            MetrikaEvents.Params.Unauthorized
                        }
                    }
                });

            ShowViewModel<SupportViewModel>(new SupportViewModelArgs(true));
        }

        private void InitTabItems()
        {
            _tabItems.Clear();

            _tabItems.Add(RegistrationTutorialTabItem.CreateEmployeeTabItem());
            _tabItems.Add(RegistrationTutorialTabItem.CreateManagerTabItem());
        }
    }

    /// <summary>
    /// Plain pair of tab type and localized title, exposed as public fields and built here by the
    /// two factory methods.
    /// </summary>
    public class RegistrationTutorialTabItem
    {
        public RegistartionTutorialTabType TabType;
        public string Title;

        public static RegistrationTutorialTabItem CreateEmployeeTabItem() =>
            new RegistrationTutorialTabItem
            {
                TabType = RegistartionTutorialTabType.Employee,
                Title = StringResources_Business.RegistrationTutorialTabEmployee,
            };

        public static RegistrationTutorialTabItem CreateManagerTabItem() =>
            new RegistrationTutorialTabItem
            {
                TabType = RegistartionTutorialTabType.Manager,
                Title = StringResources_Business.RegistrationTutorialTabManager,
            };
    }
}
