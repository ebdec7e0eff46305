/*
 * Builds the numbered start-work tutorial steps for one pairing of tutorial type and tab, and
 * handles the actions those steps offer: opening the client app, the signature-centres screen,
 * support, and creating or registering an IP. The caller sets StartWorkTutorialType,
 * StartWorkTutorialTabType, HasOrganisation, Ogrnip and Inn before activation. Activated then
 * fills the shared _items collection once through LoadItems, which picks one Load* method by type
 * and tab and measures whether the app is installed. IP registration goes through the profile
 * content provider as an existence check followed by a registration call, and ends in a dialog, an
 * error display or a success message on the messenger.
 */
using System;
using System.Threading.Tasks;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.SAL.Requests.Tutorial.Registration;
using SolnoLor.Utilities;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Business.Messages;
using SolnoLor.Common.Business.ViewModels.Tutorial.CertificationCenters;
using SolnoLor.Common.Business.ViewModels.Tutorial.StartWork.RegistrationIP;
using SolnoLor.ContentProviders;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Tutorial;
using SolnoLor.Entities.Tutorial.Registration;
using SolnoLor.Entities.Tutorial.StartWork;

namespace SolnoLor.Common.Business.ViewModels.Tutorial.StartWork
{
    /// <summary>
    /// Apart from _items, the view model keeps no record that loading happened: a non-empty
    /// collection is what marks the steps as already built.
    /// </summary>
    public class StartWorkTutorialItemsViewModel : BusyCapableViewModel, IApplicationRouting, ITutorialItemEntities
    {
        private readonly global::SolnoLor.ContentProviders.IProfileContentProvider _profileCp;
        /// <summary>
        /// Used only to publish RegisterIpSuccess after a successful registration.
        /// </summary>
        private readonly IMvxMessenger _messanger;
        private ObservableCollection<TutorialItemEntity> _items;
        /// <summary>
        /// Set only inside LoadItems when the collection is empty, so it stays false until the
        /// first load and is not re-measured on later activations unless the list is cleared first.
        /// </summary>
        private bool _isAppInstalled;

        public StartWorkTutorialType StartWorkTutorialType { get; set; }

        public StartWorkTutorialTabType StartWorkTutorialTabType { get; set; }

        /// <summary>
        /// Exposes the tab enum as its underlying integer; it has no setter and always follows
        /// StartWorkTutorialTabType.
        /// </summary>
        public int TabKey
        {
            get { return (int)StartWorkTutorialTabType; }
        }

        /// <summary>
        /// Changes behaviour in two places: OpenCreateIP registers directly instead of opening the
        /// registration screen, and the Add tab step starts expanded with alternative body text.
        /// </summary>
        public bool HasOrganisation { get; set; }

        /// <summary>
        /// Sent to the existence check and the registration call in RegisterIp, and saved together
        /// with Inn after a successful registration.
        /// </summary>
        public string Ogrnip { get; set; }

        /// <summary>
        /// Sent only with the registration call, not with the existence check.
        /// </summary>
        public string Inn { get; set; }

        public override string PageTitle
        {
            get
            {
                return StringResources_Business.StartWorkTutorialTitle;
            }
        }

        /// <summary>
        /// Dependencies come from the Mvx container, so they must be registered before this view
        /// model is created; the collection starts empty so the first LoadItems fills it.
        /// </summary>
        public StartWorkTutorialItemsViewModel()
        {
            _messanger = Mvx.Resolve<IMvxMessenger>();
            _profileCp = Mvx.Resolve<global::SolnoLor.ContentProviders.IProfileContentProvider>();
            _items = new MvxObservableCollection<TutorialItemEntity>();
        }

        /// <summary>
        /// Only this setter raises the Items change notification; ClearItems and LoadItems assign
        /// _items directly without it.
        /// </summary>
        public ObservableCollection<TutorialItemEntity> Items 
        {
            get
            {
                return _items;
            }

            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Because LoadItems skips a non-empty list, activating again keeps the existing steps
        /// instead of rebuilding them.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            await LoadItems();
        }

        /// <summary>
        /// The metric parameter reflects _isAppInstalled as last measured by LoadItems, not a fresh
        /// check made at tap time.
        /// </summary>
        public void OpenClientApplication()
        {
            ReportMetricaEvent(MetrikaEvents.RegistrationScreen, _isAppInstalled ? MetrikaEvents.Params.MpFl : MetrikaEvents.Params.Market, MetrikaEvents.Params.NavigateTo);
            this.DoOpenClientApplication();
        }

        public void OpenWhereSignLink()
        {
            ReportMetricaEvent(MetrikaEvents.RegistrationScreen, MetrikaEvents.Params.ViewElectronicSignature, MetrikaEvents.Params.NavigateTo);
            ShowViewModel<CertificationCentersTutorialViewModel>();
        }

        /// <summary>
        /// Three outcomes: an Organization tutorial with an organisation registers the IP in place
        /// from Ogrnip and Inn, with no metric event; an Organization tutorial without one reports
        /// the event and opens the registration screen; every other type reports the event and
        /// opens the external create-IP page in the browser.
        /// </summary>
        public void OpenCreateIP()
        {
            switch (StartWorkTutorialType)
            {
                case StartWorkTutorialType.Organization:
                    if (HasOrganisation)
                    {
                        RegisterIp();

                        return;
                    }

                    ReportMetricaEvent(MetrikaEvents.RegistrationScreen, MetrikaEvents.Params.CreateIp, MetrikaEvents.Params.NavigateTo);
                    ShowViewModel<RegistrationIpViewModel>();
                    break;
                default:
                    ReportMetricaEvent(MetrikaEvents.RegistrationScreen, MetrikaEvents.Params.CreateIp, MetrikaEvents.Params.NavigateTo);
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(RequestUrls.Tutorial.CreateIPExternal);
                    break;
            }
        }

        /// <summary>
        /// Makes two server calls in order for Settings.ValnozoOid, CheckOgrnExist then RegisterIp.
        /// Check outcomes: no error with data means already registered, so the dialog shows and
        /// registration is skipped; no error without data continues; an error without data is shown
        /// through CheckServiceResponse and stops; an error that still carries data falls through
        /// to registration.
        /// </summary>
        private async void RegisterIp()
        {
            ShowIndicator();
            BaseServiceResponse<CheckOrgnExistData> checkResult = await _profileCp.CheckOgrnExist(Settings.ValnozoOid, Ogrnip);

            if (!checkResult.HasError)
            {
                if (checkResult.Data != null)
                {
                    HideIndicator();
                    ShowIpAlreadyRegisteredDialog();

                    return;
                }
            }
            else if (checkResult.Data == null)
            {
                HideIndicator();
                CheckServiceResponse(checkResult); //задавили предупреждением, не даем продолжить

                return;
            }

            BaseServiceResponse<RegistrationIpData> registrationResult = await _profileCp.RegisterIp(Settings.ValnozoOid, Ogrnip, Inn);

            // A "400" error whose data reports the IP as already registered gets the same dialog
            // as the check; any other error is passed to CheckServiceResponse.
            if (registrationResult.HasError)
            {
                if (registrationResult.Error.Code.Equals("400") && registrationResult.Data != null && registrationResult.Data.IsAlreadyRegistered())
                {
                    ShowIpAlreadyRegisteredDialog();
                }
                else
                {
                    CheckServiceResponse(registrationResult);
                }
            }
            else if (registrationResult.Data.IsRegisterSuccess())
            {
                // On success the request body is stored in Settings and RegisterIpSuccess is
                // published; a response without an error that is not a success only hides the
                // indicator.
                Settings.LastRegisterIpRequestBody = new RegistrationIpRequestBody(Ogrnip, Inn);
                _messanger.Publish(new RegisterIpSuccess(this));
            }

            // Every path that passes the check ends here, and both early returns hide the
            // indicator themselves, so each normal exit hides the indicator shown at the start.
            HideIndicator();
        }

        private void ShowIpAlreadyRegisteredDialog()
        {
            // Cancel, labelled as going to registration, opens RegistrationIpViewModel; OK,
            // labelled Continue, only closes the dialog.
            Mvx.Resolve<IUserDialogs>().Confirm(new CustomConfirmConfig
            {
                Title = StringResources_Business.RegisterIp_IPisAlreadyRegistered,
                Message = StringResources_Business.RegisterIp_IPisAlreadyRegistered_Message,
                CancelText = StringResources_Business.GoToRegistration,
                OkText = StringResources.Continue,
                OnAction = async isOk =>
                {
                    if(!isOk)
                    {
                        ShowViewModel<RegistrationIpViewModel>();
                    }
                }
            });
        }

        public void DoSupportCommand()
        {
            // Tags the FAQ-open event with an unauthorised source screen, then opens support with
            // unauth = true as the navigation parameter.
            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
            {
                Parameters =
                {
                    {
                        MetrikaEvents.Params.SourceScreenParam, MetrikaEvents.Params.Unauthorized
                    }
                }
            });

            ShowViewModel<SupportViewModel>(new { unauth = true });
        }

        /// <summary>
        /// Empties the old collection before replacing it, so anything still bound to the old
        /// instance sees it empty; the new instance is written to the field without an Items change
        /// notification.
        /// </summary>
        private void ClearItems()
        {
            if (_items != null)
            {
                _items.Clear();
            }
            _items = new MvxObservableCollection<TutorialItemEntity>();
        }

        /// <summary>
        /// Clears and then loads; because LoadItems fills only an empty list, clearing is what
        /// forces the steps and the install check to be rebuilt.
        /// </summary>
        private async void ReloadItems()
        {
            ClearItems();
            await LoadItems();
        }

        /// <summary>
        /// Recreates the collection if Items was set to null. Filling happens only when the list is
        /// empty, which keeps repeated activations from adding duplicate steps; DataLoaded runs in
        /// every case, including when nothing was added.
        /// </summary>
        private async Task LoadItems()
        {
            if (_items == null)
            {
                _items = new MvxObservableCollection<TutorialItemEntity>();
            }

            if (_items.Count == 0)
            {
                _isAppInstalled = this.IsAppInstalled();

                // Ip and Person respond to the Employee and Manager tabs, Organization to Join and
                // Add, and Organization_Wait ignores the tab; any other combination leaves the
                // list empty.
                switch (StartWorkTutorialType)
                {
                    case StartWorkTutorialType.Ip:
                        {
                            switch (StartWorkTutorialTabType)
                            {
                                case StartWorkTutorialTabType.Employee:
                                    LoadAccountEmployeeItems();
                                    break;
                                case StartWorkTutorialTabType.Manager:
                                    LoadAccountManagerItems();
                                    break;
                            }
                            break;
                        }
                    case StartWorkTutorialType.Person:
                        {
                            switch (StartWorkTutorialTabType)
                            {
                                case StartWorkTutorialTabType.Employee:
                                    LoadPersonEmployeeItems();
                                    break;
                                case StartWorkTutorialTabType.Manager:
                                    LoadPersonManagerItems();
                                    break;
                            }
                            break;
                        }
                    case StartWorkTutorialType.Organization:
                        {
                            switch (StartWorkTutorialTabType)
                            {
                                case StartWorkTutorialTabType.Join:
                                    LoadOrganizationJoinItems();
                                    break;
                                case StartWorkTutorialTabType.Add:
                                    LoadOrganizationAddItems();
                                    break;
                            }
                            break;
                        }
                    case StartWorkTutorialType.Organization_Wait:
                        LoadWaitItem();
                        break;
                }
            }

            DataLoaded();
        }

        /// <summary>
        /// Adds a single TutorialWaitItem carrying only a message, with no number and no other
        /// steps.
        /// </summary>
        private void LoadWaitItem()
        {
            _items.Add(new TutorialWaitItem { Message = StringResources_Business.StartWorkTutorial_Item_3_Organization_Wait_BodyText });
        }

        /// <summary>
        /// Adds three numbered steps: the account step, whose button text depends on
        /// _isAppInstalled, followed by the same two organisation steps that the Join tab shows.
        /// </summary>
        private void LoadAccountEmployeeItems()
        {
            _items.Add(new TutorialItemEntity
            {
                Number = 1,
                InfoText = StringResources_Business.StartWorkTutorial_Item_1_Account_InfoText,
                DownloadText = _isAppInstalled ? StringResources_Business.GoTo_AppFl : StringResources_Business.Download_App,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_1_Account_SubBodyText,
            });

            _items.Add(new TutorialItemEntity
            {
                Number = 2,
                InfoText = StringResources_Business.StartWorkTutorial_Item_1_Organization_InfoText,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_1_Organization_SubBodyText,
            });

            _items.Add(new TutorialItemEntity
            {
                Number = 3,
                InfoText = StringResources_Business.StartWorkTutorial_Item_2_Organization_InfoText,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_2_Organization_SubBodyText,
            });
        }

        /// <summary>
        /// Adds two steps: the same account step, then step 2 built from the third organisation
        /// text with two sub-entries, the first flagged CreateIndividual and the second carrying a
        /// link text.
        /// </summary>
        private void LoadAccountManagerItems()
        {
            _items.Add(new TutorialItemEntity
            {
                Number = 1,
                InfoText = StringResources_Business.StartWorkTutorial_Item_1_Account_InfoText,
                DownloadText = _isAppInstalled ? StringResources_Business.GoTo_AppFl : StringResources_Business.Download_App,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_1_Account_SubBodyText,
            });

            TutorialItemEntity tutorialItemThree = new TutorialItemEntity
            {
                Number = 2,
                InfoText = StringResources_Business.StartWorkTutorial_Item_3_Organization_InfoText,
            };

            tutorialItemThree.SubEntities.Add(new TutorialItemSubEntity
            {
                HeaderText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_1_HeaderText,
                BodyText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_1_BodyText,
                CreateIndividual = true
            });

            tutorialItemThree.SubEntities.Add(new TutorialItemSubEntity
            {
                HeaderText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_HeaderText,
                BodyText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_BodyText,
                LinkText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_LinkText
            });

            _items.Add(tutorialItemThree);
        }

        /// <summary>
        /// Same layout as LoadAccountEmployeeItems, but step 1 uses the person texts and reads
        /// Open_App rather than GoTo_AppFl when the app is installed.
        /// </summary>
        private void LoadPersonEmployeeItems()
        {
            _items.Add(new TutorialItemEntity
            {
                Number = 1,
                InfoText = StringResources_Business.StartWorkTutorial_Item_1_Person_InfoText,
                DownloadText = _isAppInstalled ? StringResources_Business.Open_App : StringResources_Business.Download_App,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_1_Person_SubBodyText,
            });

            _items.Add(new TutorialItemEntity
            {
                Number = 2,
                InfoText = StringResources_Business.StartWorkTutorial_Item_1_Organization_InfoText,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_1_Organization_SubBodyText,
            });

            _items.Add(new TutorialItemEntity
            {
                Number = 3,
                InfoText = StringResources_Business.StartWorkTutorial_Item_2_Organization_InfoText,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_2_Organization_SubBodyText,
            });
        }

        /// <summary>
        /// Same as LoadAccountManagerItems except for the person texts and the Open_App label in
        /// step 1.
        /// </summary>
        private void LoadPersonManagerItems()
        {
            _items.Add(new TutorialItemEntity
            {
                Number = 1,
                InfoText = StringResources_Business.StartWorkTutorial_Item_1_Person_InfoText,
                DownloadText = _isAppInstalled ? StringResources_Business.Open_App : StringResources_Business.Download_App,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_1_Person_SubBodyText,
            });

            TutorialItemEntity tutorialItemThree = new TutorialItemEntity
            {
                Number = 2,
                InfoText = StringResources_Business.StartWorkTutorial_Item_3_Organization_InfoText,
            };

            tutorialItemThree.SubEntities.Add(new TutorialItemSubEntity
            {
                HeaderText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_1_HeaderText,
                BodyText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_1_BodyText,
                CreateIndividual = true
            });

            tutorialItemThree.SubEntities.Add(new TutorialItemSubEntity
            {
                HeaderText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_HeaderText,
                BodyText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_BodyText,
                LinkText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_LinkText
            });

            _items.Add(tutorialItemThree);
        }

        /// <summary>
        /// Adds only the two organisation steps, numbered 1 and 2.
        /// </summary>
        private void LoadOrganizationJoinItems()
        {
            _items.Add(new TutorialItemEntity
            {
                Number = 1,
                InfoText = StringResources_Business.StartWorkTutorial_Item_1_Organization_InfoText,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_1_Organization_SubBodyText,
            });

            _items.Add(new TutorialItemEntity
            {
                Number = 2,
                InfoText = StringResources_Business.StartWorkTutorial_Item_2_Organization_InfoText,
                SubBodyText = StringResources_Business.StartWorkTutorial_Item_2_Organization_SubBodyText,
            });
        }

        /// <summary>
        /// Adds one step with no Number. When HasOrganisation is true, the step and its first
        /// sub-entry have IsExpanded set and the first sub-entry uses the HasOrg body text;
        /// otherwise both stay unexpanded and use the default text. The second sub-entry never sets
        /// IsExpanded.
        /// </summary>
        private void LoadOrganizationAddItems()
        {
            TutorialItemEntity tutorialItemEntity = new TutorialItemEntity
            {
                InfoText = StringResources_Business.StartWorkTutorial_Item_3_Organization_InfoText,
                IsExpanded = HasOrganisation
            };

            tutorialItemEntity.SubEntities.Add(new TutorialItemSubEntity
            {
                HeaderText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_1_HeaderText,
                BodyText = HasOrganisation ? StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_1_BodyText_HasOrg : StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_1_BodyText,
                CreateIndividual = true,
                IsExpanded = HasOrganisation
            });

            tutorialItemEntity.SubEntities.Add(new TutorialItemSubEntity
            {
                HeaderText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_HeaderText,
                BodyText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_BodyText,
                LinkText = StringResources_Business.StartWorkTutorial_Item_3_Organization_Sub_2_LinkText
            });

            _items.Add(tutorialItemEntity);
        }
    }
}
