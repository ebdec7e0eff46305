/*
 * Builds the numbered step list shown on one tab of the registration tutorial and handles that
 * tab's actions. The tab type must be set before Activated, which calls LoadItems; the list is
 * built only while it is empty, so repeat activations leave it unchanged. While building, whether
 * the client application is installed is captured once and reused both for the step-one button
 * text and for the metrics parameter in OpenClientApplication. Each action method reports a
 * metrics event first, then navigates or opens a page.
 */
using System.Collections.ObjectModel;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.Tutorial;
using SolnoLor.Entities.Tutorial.Registration;
using SolnoLor.Utilities;

namespace SolnoLor.Common.Business.ViewModels.Tutorial.Registration
{
    public class RegistrationTutorialItemsViewModel : BusyCapableViewModel, IApplicationRouting, ITutorialItemEntities
    {
        ObservableCollection<TutorialItemEntity> _items;
        /// <summary>
        /// False until the first LoadItems call that builds the list, so OpenClientApplication
        /// called before that reports the Market parameter.
        /// </summary>
        private bool _isAppInstalled;

        /// <summary>
        /// Read by LoadItems to choose the step set; a value other than Employee or Manager leaves
        /// the list empty.
        /// </summary>
        public RegistartionTutorialTabType RegistartionTutorialTabType { get; set; }

        public override string PageTitle => StringResources_Business.RegistrationTutorialTitle;

        public RegistrationTutorialItemsViewModel()
        {
            _items = new MvxObservableCollection<TutorialItemEntity>();
        }

        public ObservableCollection<TutorialItemEntity> Items
        {
            get => _items;
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Integer value of the tab type, computed on each read, so it follows later changes to
        /// RegistartionTutorialTabType.
        /// </summary>
        public int TabKey => (int)RegistartionTutorialTabType;

        public override void Activated()
        {
            base.Activated();
            LoadItems();
        }

        /// <summary>
        /// Records an FAQ-open event tagged with the Unauthorized source screen, then opens
        /// SupportViewModel with a true argument; the tabs view model repeats the same steps.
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

        public void OpenWhereSignLink()
        {
            ReportMetricaEvent(
                MetrikaEvents.RegistrationScreen,
                MetrikaEvents.Params.ViewElectronicSignature,
                MetrikaEvents.Params.NavigateTo);

            ShowViewModel<Tutorial.CertificationCenters.CertificationCentersTutorialViewModel>();
        }

        public void OpenCreateIP()
        {
            ReportMetricaEvent(
                MetrikaEvents.RegistrationScreen,
                MetrikaEvents.Params.CreateIp,
                MetrikaEvents.Params.NavigateTo);

            // Resolves the web browser task from the container on each call, then opens the
            // external create-IP address.
            Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.Tutorial.CreateIPExternal);
        }

        public void OpenClientApplication()
        {
            ReportMetricaEvent(
                MetrikaEvents.RegistrationScreen,
                _isAppInstalled ? MetrikaEvents.Params.MpFl : MetrikaEvents.Params.Market,
                MetrikaEvents.Params.NavigateTo);

            // The metrics parameter above depends on the install flag captured at load time, not
            // checked again here.
            this.DoOpenClientApplication();
        }

        /// <summary>
        /// The old collection is emptied first, so anything still bound to it sees the removals,
        /// then the field is replaced directly without raising an Items notification.
        /// </summary>
        private void ClearItems()
        {
            _items?.Clear();
            _items = new MvxObservableCollection<TutorialItemEntity>();
        }

        private void ReloadItems()
        {
            // Clearing first matters: LoadItems only builds when the list is empty, and the fresh
            // build also refreshes the install flag.
            ClearItems();
            LoadItems();
        }

        private void LoadItems()
        {
            if (_items == null)
            {
                _items = new MvxObservableCollection<TutorialItemEntity>();
            }

            // A non-empty list is kept as it is, but DataLoaded is still called below in either
            // case.
            if (_items.Count == 0)
            {
                _isAppInstalled = this.IsAppInstalled();
                switch (RegistartionTutorialTabType)
                {
                    case RegistartionTutorialTabType.Employee:
                        LoadEmployeeItems();
                        break;
                    case RegistartionTutorialTabType.Manager:
                        LoadManagerItems();
                        break;
                }
            }

            DataLoaded();
        }

        /// <summary>
        /// Employee steps: three numbered items; step one's button reads GoTo_AppFl when the app is
        /// installed and Download_App otherwise, while steps two and three carry only info and body
        /// text.
        /// </summary>
        private void LoadEmployeeItems()
        {
            _items.Add(
                new TutorialItemEntity
                {
                    Number = 1,
                    InfoText = StringResources_Business.RegistrationTutorial_Item_1_InfoTtext,
                    DownloadText = _isAppInstalled
                        ? StringResources_Business.GoTo_AppFl
                        : StringResources_Business.Download_App,
                    SubText = StringResources_Business.RegistrationTutorial_Item_1_SubText,
                    SubBodyText = StringResources_Business.RegistrationTutorial_Item_1_SubBodyText
                });

            _items.Add(
                new TutorialItemEntity
                {
                    Number = 2,
                    InfoText = StringResources_Business.StartWorkTutorial_Item_1_Organization_InfoText,
                    SubBodyText = StringResources_Business.StartWorkTutorial_Item_1_Organization_SubBodyText
                });

            _items.Add(
                new TutorialItemEntity
                {
                    Number = 3,
                    InfoText = StringResources_Business.StartWorkTutorial_Item_2_Organization_InfoText,
                    SubBodyText = StringResources_Business.StartWorkTutorial_Item_2_Organization_SubBodyText
                });
        }

        /// <summary>
        /// Manager steps: two items, with Open_App in place of GoTo_AppFl on step one.
        /// </summary>
        private void LoadManagerItems()
        {
            _items.Add(
                new TutorialItemEntity
                {
                    Number = 1,
                    InfoText = StringResources_Business.RegistrationTutorial_Item_1_InfoTtext,
                    DownloadText = _isAppInstalled
                        ? StringResources_Business.Open_App
                        : StringResources_Business.Download_App,
                    SubText = StringResources_Business.RegistrationTutorial_Item_1_SubText,
                    SubBodyText = StringResources_Business.RegistrationTutorial_Item_1_SubBodyText
                });

            // Built apart from the Add call so its two sub-entries can be attached first; the code
            // adds to SubEntities directly, so the entity must supply that collection.
            var item2 = new TutorialItemEntity
            {
                Number = 2,
                InfoText = StringResources_Business.StartWorkTutorial_Item_3_Organization_InfoText
            };

            item2.SubEntities.Add(
                new TutorialItemSubEntity
                {
                    HeaderText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_1_HeaderText,
                    BodyText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_1_BodyText,
                    CreateIndividual = true
                });
            item2.SubEntities.Add(
                new TutorialItemSubEntity
                {
                    HeaderText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_HeaderText,
                    BodyText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_BodyText,
                    LinkText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_LinkText
                });

            _items.Add(item2);
        }
    }
}
