/*
 * Shows the result of looking up one inspection record: either a found card built from a
 * KndItemNew, or a not-found card with a complaint button. Init receives a JSON-serialized item,
 * an id, or both. When Activated runs with no item but with an id, it fetches the record through
 * IKndContentProvider before building rows, so Init must run before Activated. Activation always
 * rebuilds Sections from whatever _item holds and then calls DataLoaded. DoComplaint opens a
 * catalog detail screen whose path depends on the record's first authority.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.KND;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class KndSanctionedResultViewModel : BusyCapableViewModel, IKnoSectionListViewModel
    {
        private readonly IKndContentProvider _contentProvider;

        private MvxCommand _complaintCommand;
        /// <summary>
        /// Null means the lookup found nothing; this drives both the row layout and the complaint
        /// button's visibility.
        /// </summary>
        private KndItemNew _item;
        /// <summary>
        /// Id passed through Init, used for the fallback fetch and for the push-parameter
        /// comparison.
        /// </summary>
        private string _erpId;

        public override string PageTitle => StringResources_Business.KndSanctionedValidationTitle;

        public string ComplaintButtonText => StringResources_Business.Knd_SanctionedValidation_ComplaintButton;

        /// <summary>
        /// The complaint button is shown only on the not-found card, that is, while _item is null.
        /// </summary>
        public bool IsComplainButtonVisible
        {
            get
            {
                if (_item == null)
                {
                    return true;
                }

                return false;
            }
        }
        
        public List<SectionItem> Sections { get; set; }

        public string ErpId => _erpId;

        public ICommand ComplaintCommand
        {
            get
            {
                _complaintCommand = _complaintCommand ?? new MvxCommand(DoComplaint);
                return _complaintCommand;
            }
        }

        public KndSanctionedResultViewModel(IKndContentProvider contentProvider)
        {
            _contentProvider = contentProvider;
        }

        /// <summary>
        /// Either argument may be null or empty; an empty serializedItem leaves _item null, so the
        /// screen relies on erpid alone.
        /// </summary>
        public void Init(string serializedItem, string erpid)
        {
            if (!string.IsNullOrEmpty(serializedItem))
            {
                _item = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<KndItemNew>(serializedItem);
            }

            _erpId = erpid;
        }

        /// <summary>
        /// On Droid and WP the base activation runs; every other platform runs the push and
        /// deeplink handling below instead.
        /// </summary>
        public override async void Activated()
        {
            if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid
                || Mvx.Resolve<ITargetPlatform>().Platform == Platform.WP)
            {
                base.Activated();
            }
            else
            {
                await NavigateWithPushParametersIfNeeded();
            }

            // A fetch happens only when Init supplied an id but no item; with neither, the
            // not-found card is built straight away.
            if(_item == null && _erpId != null)
            {
                await LoadData();
            }

            BuildItems();
            
            DataLoaded();
        }

        /// <summary>
        /// Takes the first record of the response; on a failed or empty response _item stays null
        /// and BuildItems falls back to the not-found rows.
        /// </summary>
        private async Task LoadData()
        {
            ShowIndicator(StringResources.Loading);

            var response = await _contentProvider.GetKndItemDetails(_erpId, intSearch: true);

            HideIndicator();

            if (CheckServiceResponse(response) && response.Data != null)
            {
                _item = response.Data.FirstOrDefault();
            }
        }

        /// <summary>
        /// The pincode timestamp is refreshed only when a pincode exists and a previous entry date
        /// is already stored.
        /// </summary>
        private async Task NavigateWithPushParametersIfNeeded()
        {
            CheckIfAuthChanged();

            if (Settings.UserPincode.HasValue())
            {
                if (Settings.LastPincodeEnterDate.HasValue)
                {
                    Settings.LastPincodeEnterDate = System.DateTime.Now;
                }
            }

            if (AutoReportToMetricaOnActivated)
            {
                MetricaActivated();
            }

            // Resets the inherited _newMessageLock flag to 0 atomically.
            System.Threading.Interlocked.Exchange(ref _newMessageLock, 0);
            IsVisible = true;

            // Handles a pending push that targets this screen. If its erpid query value equals the
            // id shown here, or neither side has an id, the push is consumed and the method
            // returns early, skipping the deeplink check. Any other push is handed to
            // IPushDataService.
            if (!string.IsNullOrEmpty(Settings.PushParameterToNavigate) && Settings.PushParameterToNavigate.Contains("KndSanctionedResult"))
            {
                var queryData = HttpUtility.ParseQueryString(Settings.PushParameterToNavigate);

                // Prefers the id from Init and falls back to the loaded item's own Erpid.
                string erpid = _erpId ?? _item?.Erpid;
                
                if (queryData.ContainsKey("erpid") && queryData["erpid"].Equals(erpid) 
                    || !queryData.ContainsKey("erpid") && erpid == null)
                {
                    Settings.PushParameterToNavigate = null;
                    return;
                }
                else
                {
                    Mvx.Resolve<IPushDataService>().NavigateWithPushParameters();
                }
            }

            await Mvx.Resolve<IDeeplinkNavigationService>().CheckLink(GetType());
        }

        /// <summary>
        /// Replaces Sections wholesale on every call, so repeated activations never append
        /// duplicate rows; the change notification refreshes the bound list.
        /// </summary>
        private void BuildItems()
        {
            Sections = new List<SectionItem>();

            if (_item == null)
            {
                AddNotFoundRows();
            }
            else
            {
                AddKndRows();
            }

            RaisePropertyChanged(() => this.Sections);
        }

        /// <summary>
        /// Builds one section with a green found title, followed by organisation and check date
        /// rows. The inspection kind row is added only when that kind is non-empty.
        /// </summary>
        private void AddKndRows()
        {
            var knd = new SectionItem();
            Sections.Add(knd);
            
            var resultRow = new TextRow()
            {
                TextSize = TextSize.Normal,
                TextAligment = ItemTextAligment.Left,
                Title = StringResources_Business.Knd_SanctionedValidation_FoundTitle,
                TitleColor = Colors.Green
            };
            knd.Rows.Add(resultRow);

            var controlOrgNameRow = new KeyValueRow()
            {
                Title = StringResources_Business.Knd_SanctionedValidation_OrgName,
                Subtitle = _item.InspSub.OrgName
            };
            knd.Rows.Add(controlOrgNameRow);


            var checkTimeRow = new KeyValueRow()
            {
                Title = StringResources_Business.Knd_SanctionedValidation_CheckTime,
                Subtitle = _item.CheckDate
            };
            knd.Rows.Add(checkTimeRow);

            if (!string.IsNullOrEmpty(_item.Classification?.KindOfInsp))
            {
                var checkTypeRow = new KeyValueRow()
                {
                    Title = StringResources_Business.Knd_SanctionedValidation_CheckForm,
                    Subtitle = _item.Classification.KindOfInsp
                };
                knd.Rows.Add(checkTypeRow);
            }

            // Each authority adds up to two rows: its control organisation name, when present, and
            // its inspectors, when it has any.
            if (_item.Autority?.Count > 0)
            {
                foreach (var autority in _item.Autority)
                {
                    if (!string.IsNullOrEmpty(autority?.CtrlOrgName))
                    {
                        var authorityRow = new KeyValueRow()
                        {
                            Title = StringResources_Business.Knd_SanctionedValidation_ControlOrg,
                            Subtitle = autority?.CtrlOrgName
                        };
                        knd.Rows.Add(authorityRow);
                    }
                    
                    if (autority?.Inspectors?.Count > 0)
                    {
                        // Inspectors whose formatted entry is empty are dropped. The remaining
                        // entries are separated by a blank line, so two inspectors become
                        // "first\n\nsecond".
                        var persons = autority.Inspectors
                                                .Select(GetInspectorRow)
                                                .Where(x => !string.IsNullOrEmpty(x))
                                                .ToList();

                        var personsRow = new KeyValueRow()
                        {
                            Title = StringResources_Business.KndDetail_InspectorsPersons,
                            Subtitle = string.Join("\n\n", persons)
                        };
                        knd.Rows.Add(personsRow);
                    }
                }
            }
        }

        private static string GetInspectorRow(Inspector inspector)
        {
            return TextHelper.GetStringForPair(inspector.InspectorName, inspector.InspectorPosition, ", ");
        }

        /// <summary>
        /// Builds one section holding a red not-found title followed by an explanatory text row.
        /// </summary>
        private void AddNotFoundRows()
        {
            var knd = new SectionItem();
            Sections.Add(knd);

            var resultRow = new TextRow()
            {
                TextSize = TextSize.Normal,
                Title = StringResources_Business.Knd_SanctionedValidation_NotFoundTitle,
                TitleColor = Colors.Red
            };
            knd.Rows.Add(resultRow);

            var textRow = new TextRow()
            {
                TextSize = TextSize.Normal,
                Title = StringResources_Business.Knd_SanctionedValidation_NotFoundText,
                TitleColor = Colors.White
            };
            knd.Rows.Add(textRow);
        }
        
        /// <summary>
        /// Uses only the first authority's CtrlOrgFRGU. When that value is present it is embedded
        /// as a query value in a form path; otherwise one of two fixed card paths is chosen by
        /// which server RequestUrls currently points to.
        /// </summary>
        private void DoComplaint()
        {
            string ctrlOrgFRGU = _item?.Autority.FirstOrDefault()?.CtrlOrgFRGU;
            
            var parameters = new Dictionary<string, string>();
            
            if (!string.IsNullOrEmpty(ctrlOrgFRGU))
            {
                parameters = new Dictionary<string, string> { { "situationPath", $"form/170827/2?type=InactiontInsp&ctrlOrgFRGU={ctrlOrgFRGU}" } };
            }
            else
            {
                var situationPath = RequestUrls.CurrentServer == GuServer.Specified
                    ? "card/171047/1"
                    : "card/352356/1";
                parameters = new Dictionary<string, string> { { "situationPath", situationPath } };
            }
           
            ShowViewModel<Catalog.LifeSituationDetailViewModel>(parameters);
        }
    }
}
