/*
 * Screen for entering or scanning an inspection number, validating it, querying
 * IKndContentProvider and opening KndSanctionedResultViewModel with the result. A number must pass
 * both the validation attributes on Erpid and IsValidNumber before searching is allowed. If the
 * first query returns no data, a 30-second timer repeats the query once with the second argument
 * set to false; an empty reply with status 201 then produces a long-search dialog instead of
 * navigation. Scanning runs under a 20-second timeout timer and allows up to MaxScanAttempts
 * tries, with dialogs offering a rescan, manual entry or a support message. _scanTimer and
 * timerCallbackExecuted coordinate the awaited scan with its timeout callback.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.KND;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class KndSanctionedValidationViewModel : BusyCapableViewModel
    {
        private readonly IKndContentProvider _contentProvider;
        
        private bool _isSearchFieldFocused;
        private MvxCommand _searchCommand;
        private MvxCommand _openScannerCommand;
        private IBarcodeScannerPlugin _scanner;
        /// <summary>
        /// One-shot 20-second timeout for a running scan; it is null whenever no scan is pending.
        /// </summary>
        private Timer _scanTimer;
        /// <summary>
        /// One-shot 30-second delay before the second query after an empty first reply.
        /// </summary>
        private Timer _waitingTimer;
        private bool _isSearchButtonEnabled;
        /// <summary>
        /// Also serves as a not-busy flag: DoSearch clears it while a request is running, and the
        /// search button requires it.
        /// </summary>
        private bool _isShowScanPageButtonEnabled;
        /// <summary>
        /// Backing field for Erpid; OpenScanner writes it directly, which skips the setter's
        /// notification and validation.
        /// </summary>
        private string _reqNumber;
        /// <summary>
        /// Matches 12 or 14 characters. Two digits are followed by "YY" and 8 digits (for example
        /// 12YY34567890), by 12 digits, or by 10 digits. The 14-digit branch comes before the
        /// 12-digit branch, so a 14-digit input is matched in full.
        /// </summary>
        private const string ErpIdFormat = @"\d{2}(Y{2}\d{8}|\d{2}\d{10}|\d{2}\d{8})";
        /// <summary>
        /// Counts scan attempts in the current sequence; the scanner button resets it, while
        /// retries from the dialog keep adding to it.
        /// </summary>
        private int _scanAttempts;

        public override string PageTitle => StringResources_Business.KndSanctionedValidationTitle;

        private bool _isErrorVisible;

        /// <summary>
        /// Same text the validation attributes on Erpid report.
        /// </summary>
        public string ErrorMessage => "Номер проверки может состоять из 12 или 14 цифр. У 12-значных номеров третий или четвертый символ может быть \"Y\"";

        public bool IsErrorVisible
        {
            get { return _isErrorVisible; }
            set
            {
                if (value == _isErrorVisible)
                {
                    return;
                }

                _isErrorVisible = value;
                RaisePropertyChanged(() => IsErrorVisible);
            }
        }

        public string NoteText => StringResources_Business.KndSanctionedNoteText;

        public string CheckLabelText => StringResources_Business.KndSanctionedCheckLabelText;

        public string CheckPlaceholderText => StringResources_Business.KndSanctionedCheckPlaceholderText;

        public string ScanButtonText => StringResources_Business.KndSanctionedScanButtonText;

        public string SearchButtonText => StringResources_Business.KndSanctionedSearchButtonText;
        
        [global::SolnoLor.Entities.Validation.IsRequired("", "Номер проверки может состоять из 12 или 14 цифр. У 12-значных номеров третий или четвертый символ может быть \"Y\"", 0)]
        [global::SolnoLor.Entities.Validation.Length(14, 12, "", "Номер проверки может состоять из 12 или 14 цифр. У 12-значных номеров третий или четвертый символ может быть \"Y\"")]
        [Regex(ErpIdFormat, "Номер проверки может состоять из 12 или 14 цифр. У 12-значных номеров третий или четвертый символ может быть \"Y\"")]
        public string Erpid
        {
            get { return _reqNumber; }
            // Every real change revalidates, which updates both the error label and the search
            // button.
            set
            {
                if (value == _reqNumber)
                {
                    return;
                }

                _reqNumber = value;
                RaisePropertyChanged(() => Erpid);
                CheckValidation();
            }
        }

        /// <summary>
        /// An invalid value shows the error only when the field is non-empty, so a cleared field
        /// hides the message but still disables search. The search button additionally needs
        /// IsShowScanPageButtonEnabled, so it stays off while a request is running.
        /// </summary>
        private void CheckValidation()
        {
            var errors = GetValidationErrors(this);

            if (errors.FirstOrDefault() != null || !IsValidNumber(_reqNumber))
            {
                IsErrorVisible = !string.IsNullOrEmpty(_reqNumber);
            }
            else
            {
                IsErrorVisible = false;
            }

            IsSearchButtonEnabled = errors.Count == 0 && IsValidNumber(_reqNumber) && IsShowScanPageButtonEnabled;
        }

        public bool IsSearchFieldFocused
        {
            get => _isSearchFieldFocused;
            set
            {
                _isSearchFieldFocused = value;
                RaisePropertyChanged(() => IsSearchFieldFocused);
            }
        }

        public bool IsSearchButtonEnabled
        {
            get => _isSearchButtonEnabled;
            set
            {
                _isSearchButtonEnabled = value;
                RaisePropertyChanged(() => IsSearchButtonEnabled);
            }
        }

        public bool IsShowScanPageButtonEnabled
        {
            set
            {
                if (value == _isShowScanPageButtonEnabled)
                {
                    return;
                }

                _isShowScanPageButtonEnabled = value;
                RaisePropertyChanged(() => IsShowScanPageButtonEnabled);
            }

            get => _isShowScanPageButtonEnabled;
        }

        public ICommand SearchCommand
        {
            get
            {
                _searchCommand = _searchCommand ?? new MvxCommand(DoSearch);
                return _searchCommand;
            }
        }

        public ICommand OpenScannerCommand
        {
            get
            {
                _openScannerCommand = _openScannerCommand ?? new MvxCommand(OpenScannerButtonAction);
                return _openScannerCommand;
            }
        }

        public KndSanctionedValidationViewModel(IKndContentProvider contentProvider)
        {
            _contentProvider = contentProvider;
        }

        /// <summary>
        /// Re-raises IsSearchButtonEnabled so the view picks up the current value, unlocks the
        /// scanner button, and cancels any scan timeout left over from before navigation.
        /// </summary>
        public override void Activated()
        {
            base.Activated();
            
            DataLoaded();
            RaisePropertyChanged(() => IsSearchButtonEnabled);
            
            IsShowScanPageButtonEnabled = true;
            if (_scanTimer != null)
            {
                _scanTimer.Cancel();
                _scanTimer = null;
            }
        }

        /// <summary>
        /// Both buttons stay locked for the duration of the request. On an error reply they are
        /// unlocked through ClearNumberFieldAndUnlockButtons.
        /// </summary>
        private async void DoSearch()
        {
            if (string.IsNullOrEmpty(_reqNumber) || !IsValidNumber(_reqNumber))
            {
                return;
            }

            IsSearchButtonEnabled = false;
            IsShowScanPageButtonEnabled = false;
            
            ShowIndicator(StringResources.Loading);

            var response = await _contentProvider.GetKndItemDetails(_reqNumber, true);

            if (response.HasError)
            {
                CheckServiceResponse(response);
                ClearNumberFieldAndUnlockButtons();
                HideIndicator();
                return;
            }

            // An empty reply leaves the loading indicator visible and the buttons locked, because
            // OnWaitingTimerCallback clears them 30 s later.
            if (response.Data == null || response.Data.Count == 0)
            {
                _waitingTimer = new Timer(OnWaitingTimerCallback, null, 30000, 30000);
                return;
            }
            
            HideIndicator();
            ParseResponse(response);
        }

        /// <summary>
        /// Order matters. Setting Erpid to null runs CheckValidation while the scanner button is
        /// still disabled, so the search button ends up disabled until the user types a new number.
        /// </summary>
        private void ClearNumberFieldAndUnlockButtons()
        {
            Erpid = null;
            IsErrorVisible = false;
            IsShowScanPageButtonEnabled = true;
        }
        
        /// <summary>
        /// A missing item yields empty navigation parameters, and with neither item nor id the
        /// result screen shows its not-found card.
        /// </summary>
        private void ParseResponse(global::SolnoLor.Entities.Base.BaseServiceResponse<System.Collections.Generic.List<KndItemNew>> response)
        {
            IsErrorVisible = false;
            var item = response.Data?.FirstOrDefault();
            var parameters = new System.Collections.Generic.Dictionary<string, string>();

            if (item != null)
            {
                parameters.Add("serializedItem", Mvx.Resolve<IMvxJsonConverter>().SerializeObject(item));
            }

            // If the result screen is already current for the same id, the pending push is cleared
            // and nothing is navigated. This also applies when both ids are null, because
            // string.Equals treats two nulls as equal.
            if (Mvx.Resolve<ICurrentViewModelPlugin>().ViewModel is KndSanctionedResultViewModel vm)
            {
                if (string.Equals(item?.Erpid, vm.ErpId))
                {
                    Settings.PushParameterToNavigate = null;
                    return;
                }
            }
            
            ClearNumberFieldAndUnlockButtons();
            ShowViewModel<KndSanctionedResultViewModel>(parameters);
        }

        /// <summary>
        /// Cancelling the timer on the first tick makes it single-shot despite its 30 s period. The
        /// fields are cleared and the indicator hidden before the reply is inspected.
        /// </summary>
        private async void OnWaitingTimerCallback(object obj)
        {
            try
            {
                if (_waitingTimer != null)
                {
                    _waitingTimer.Cancel();
                    _waitingTimer = null;
                }
                
                var response = await _contentProvider.GetKndItemDetails(_reqNumber, false);

                ClearNumberFieldAndUnlockButtons();
                HideIndicator();

                // Only an empty reply with status 201 shows the long-search dialog. An empty reply
                // with any other status falls through and, if error-free, navigates to the
                // not-found result.
                if (response.Data == null || response.Data.Count == 0)
                {
                    if ((int) response.StatusCode == 201)
                    {
                        ShowLongSearchDialog();
                        return;
                    }
                }

                CheckServiceResponse(response);

                if (response.HasError)
                {
                    return;
                }

                ParseResponse(response);
            }
            catch (Exception e)
            {
                Mvx.Trace(e.Message);
            }
        }

        /// <summary>
        /// Ignored while a search is running; otherwise it starts a fresh attempt sequence.
        /// </summary>
        private async void OpenScannerButtonAction()
        {
            if (IsShowScanPageButtonEnabled == false)
            {
                return;
            }

            _scanAttempts = 0;
            await OpenScanner();
        }

        /// <summary>
        /// Each call counts as one attempt; the whole body is skipped if no IBarcodeScannerPlugin
        /// is registered. The timeout timer is armed before awaiting Scan, and
        /// timerCallbackExecuted tells this method afterwards that the timeout already closed the
        /// scanner and showed a dialog.
        /// </summary>
        private async Task OpenScanner()
        {
            _scanAttempts++;

            try
            {
                if (Mvx.TryResolve(out _scanner))
                {
                    timerCallbackExecuted = false;
                    _scanTimer = new Timer(OnTimerCallback, null, 20000, 20000);
                    string result = await _scanner.Scan();

                    // A timeout or the scanner's "^z" result ends the attempt with no dialog from
                    // this method.
                    if (timerCallbackExecuted || result.Equals("^z"))
                    {
                        _scanTimer.Cancel();
                        _scanTimer = null;
                        return;
                    }

                    CancelTimer();
                    await Task.Delay(400);
                
                    // With MaxScanAttempts at 3, the first two empty results offer a rescan and
                    // the third shows the failure dialog.
                    if (string.IsNullOrEmpty(result) == true)
                    {
                        if (_scanAttempts >= MaxScanAttempts)
                        {
                            ShowScanUinFailConfirm();
                            return;
                        }

                        ShowScanUinConfirmRepeat();
                        return;
                    }
                
                    _scanAttempts = 0;
                
                    // A scanned value that fails the format check goes straight to the failure
                    // dialog, whatever the attempt count. A valid one is searched at once without
                    // touching the Erpid property.
                    if (IsValidNumber(result))
                    {
                        _reqNumber = result;
                        DoSearch();
                    }
                    else
                    {
                        ShowScanUinFailConfirm();
                    }
                }
            }
            catch
            {
                CancelTimer();
            }
        }

        /// <summary>
        /// Accepts only lengths 12 or 14, and the regex match must cover the whole string because
        /// the pattern is unanchored. For example, "x1234567890123" is 14 characters but matches
        /// only "123456789012", so it is rejected.
        /// </summary>
        private bool IsValidNumber(string number)
        {
            if (number.Length < 12 || number.Length > 14 || number.Length == 13)
            {
                return false;
            }
            
            var match = Regex.Match(number, ErpIdFormat);

            if (match.Success && match.Value == number)
            {
                return true;
            }

            return false;
        }

        private const int MaxScanAttempts = 3;
        
        /// <summary>
        /// Set by OnTimerCallback and read by OpenScanner once Scan returns.
        /// </summary>
        private bool timerCallbackExecuted;
        
        /// <summary>
        /// Sets the flag first so the awaiting OpenScanner sees it, then cancels the timer so it
        /// fires once. It then closes the scanner and, after 400 ms, shows the repeat or failure
        /// dialog using the same attempt limit as OpenScanner.
        /// </summary>
        private async void OnTimerCallback(object state)
        {
            try
            {
                timerCallbackExecuted = true;
                
                if (_scanTimer != null)
                {
                    _scanTimer.Cancel();
                    _scanTimer = null;
                }

                if (_scanner == null)
                {
                    return;
                }

                _scanner.Close();

                await Task.Delay(400);

                if (_scanAttempts >= MaxScanAttempts)
                {
                    ShowScanUinFailConfirm();
                    return;
                }

                ShowScanUinConfirmRepeat();
            }
            catch (Exception e)
            {
                Mvx.Trace(e.Message);
            }
        }

        /// <summary>
        /// Closes the scanner and drops the timeout timer; any exception is traced rather than
        /// rethrown.
        /// </summary>
        private void CancelTimer()
        {
            try
            {
                _scanner?.Close();
                _scanTimer?.Cancel();
                _scanTimer = null;
            }
            catch (Exception e)
            {
                Mvx.Trace(e.Message);
            }
        }

        private void ShowLongSearchDialog()
        {
            Mvx.Resolve<IUserDialogs>().Alert(new AlertConfig()
            {
                Title = StringResources_Business.KND_SanctionedValidation_LongSearchTitle,
                Message = StringResources_Business.KND_SanctionedValidation_LongSearchMessage,
                OkText = StringResources.Close
            });
        }

        /// <summary>
        /// OK moves focus to the number field; cancel opens a support message prefilled with
        /// GetSupportTextInternal text and this type's name as sender.
        /// </summary>
        private void ShowScanUinFailConfirm()
        {
            Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
            {
                Title = StringResources.UINScanError,
                Message = StringResources_Business.UINScanErrorDescriptionSupport,
                OkText = StringResources_Business.UINEnterDocumentNumber,
                CancelText = StringResources_Business.UINWriteToSupport,
                OnAction = result =>
                {
                    if (!result)
                    {
                        var supportText = GetSupportTextInternal();
                        ShowViewModel<SupportMessageDetailsViewModel>(new {message = supportText, senderName = GetType().Name});
                    }
                    else
                    {
                        IsSearchFieldFocused = true;
                    }
                }
            });
        }

        /// <summary>
        /// Raised via InvokeOnMainThread because the timeout timer callback is one of its callers.
        /// OK rescans without resetting _scanAttempts, so repeated retries eventually reach the
        /// failure dialog.
        /// </summary>
        private void ShowScanUinConfirmRepeat()
        {
            InvokeOnMainThread(() =>
            {
                Mvx.Resolve<IUserDialogs>().Confirm(new ConfirmConfig()
                {
                    Title = StringResources.UINScanError,
                    Message = StringResources_Business.UINScanErrorDescriptionRepeat,
                    OkText = StringResources.UINScanRepeat,
                    CancelText = StringResources_Business.UINEnterDocumentNumber,
                    OnAction = result =>
                    {
                        if (result)
                        {
                            OpenScanner();
                        }
                        else
                        {
                            IsSearchFieldFocused = true;
                        }
                    }
                });
            });
        }
    }
}
