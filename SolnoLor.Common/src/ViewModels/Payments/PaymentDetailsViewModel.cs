/*
 * Backs the payment details screen. Init seeds Payment, PaymentItem and BillNumber from a JSON
 * argument and stores the feed identifiers. ViewLoaded then fetches the feed item details,
 * preferring the feed item id over the external id, replaces that state, and looks the bill up by
 * BillNumber into BillResp. ShowCommentForPaymentStatus combines the common status, supplier code,
 * bill quittance attributes and elapsed time into the description text, navigation block and
 * button flags the view binds to. The support, repeat-or-PDF, FAQ and contact commands all read
 * that same shared Payment and PaymentItem state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Messages;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.CustomServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels.Payments
{
    /// <summary>
    /// Holds mutable screen state. Each setter raises change notifications for itself and for the
    /// computed properties that depend on it, so bindings refresh without extra calls.
    /// </summary>
    public class PaymentDetailsViewModel : BaseContactActionsViewModel
    {
        /// <summary>
        /// Supplies the feed item details loaded in ViewLoaded; it is injected through the
        /// constructor.
        /// </summary>
        private readonly IFeedContentProvider _feedContentProvider;

        /// <summary>
        /// Filled by LoadPaymentInfo. It stays null until a bill lookup succeeds, and
        /// LoadPaymentInfo resets it to null when the lookup returns nothing or reports an error.
        /// </summary>
        public BillResponse BillResp { get; set; }
        /// <summary>
        /// Reads the named attribute from the bill's attribute list. The null-conditional chain
        /// yields null when any level is missing, and ShowCommentForPaymentStatus compares the
        /// result with the strings "1" and "3".
        /// </summary>
        public string FKQuittanceStatus => BillResp?.Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "FKQuittanceStatus")?.Value;
        public string FkQuittanceComment => BillResp?.Bill?.Attributes?.Attributes?.FirstOrDefault(x => x.Name == "FKQuittanceComment")?.Value;
        /// <summary>
        /// Taken from the first payment item's attributes. The as string cast yields null when the
        /// value is not a string, so the FSSP branch then treats the amount as absent.
        /// </summary>
        public string IpPaymentAmount => Payment?.PaymentItems?.FirstOrDefault()?.Attributes?.FirstOrDefault(x => x.Name == "ipPaymentAmount")?.Value as string;
        /// <summary>
        /// A non-null value adds the extra text to an underpayment description. After the 10-day
        /// window it also stops the ZENDATRA branch from showing the support text.
        /// </summary>
        public string MultiplierSize => Payment?.PaymentItems?.FirstOrDefault().Attributes?.FirstOrDefault(x => x.Name == "MultiplierSize")?.Value as string;
        public override string PageTitle => StringResources.PaymentDetails_Header;

        private PaymentStatus _paymentStatus;
        private FeedStatus _feedStatus;
        /// <summary>
        /// Set from Payment.StatusUpdated in ViewLoaded. The waiting periods in
        /// ShowCommentForPaymentStatus and DoGoToSupportCommand are measured from it. Before
        /// loading it holds the default DateTime, so any elapsed-time check sees an age of
        /// thousands of years.
        /// </summary>
        private DateTime _feedDate;
        private Payment _payment;
        public Payment Payment
        {
            get { return _payment; }
            set
            {
                _payment = value;
                RaisePropertyChanged(() => Payment);
            }
        }
        public FeedStatus FeedStatus
        {
            get { return _feedStatus; }
            set
            {
                _feedStatus = value;
                RaisePropertyChanged(() => FeedStatus);
            }
        }
        public PaymentStatus PaymentStatus
        {
            get { return _paymentStatus; }
            set
            {
                _paymentStatus = value;
                RaisePropertyChanged(() => PaymentStatus);
            }
        }

        private PaymentItem _paymentItem;
        /// <summary>
        /// Raises the two bill-source properties as well, because both are computed from
        /// PaymentItem.GibddBillSource and have no setter of their own.
        /// </summary>
        public PaymentItem PaymentItem
        {
            get { return _paymentItem; }
            set
            {
                _paymentItem = value;
                RaisePropertyChanged(() => PaymentItem);
                RaisePropertyChanged(() => GibddBillSourceTitleFormatted);
                RaisePropertyChanged(() => GibddBillSourceContact);
            }
        }

        /// <summary>
        /// Computed from the raw StatusCode string rather than CommonStatusType. The Payment setter
        /// does not notify it, so ViewLoaded raises it explicitly after loading.
        /// </summary>
        public bool IsBannerVisible => Payment != null && (Payment.StatusCode == "PAYMENT_DENIED" || Payment.StatusCode == "PAY_SERVICE_ABORTED");

        private string _feedExtId;
        private string _billNumber;
        public string BillNumber
        {
            get { return _billNumber; }
            set
            {
                _billNumber = value;
                RaisePropertyChanged(() => BillNumber);
            }
        }

        /// <summary>
        /// Maps each bill source to its display title. None maps to an empty string, so a payment
        /// without a source shows no title.
        /// </summary>
        private static readonly Dictionary<GIBDDBillSource, string> GibddTitleByGibddBillSource =
            new Dictionary<GIBDDBillSource, string>
            {
                {GIBDDBillSource.GIBDD, "ГИБДД"},
                {GIBDDBillSource.MADI, "МАДИ"},
                {GIBDDBillSource.AMPP, "АМПП"},
                {GIBDDBillSource.None, string.Empty}
            };
        /// <summary>
        /// Maps each bill source to the contact text shown on screen; None gives an empty string.
        /// </summary>
        private static readonly Dictionary<GIBDDBillSource, string> GibddContactByGibddBillSource =
           new Dictionary<GIBDDBillSource, string>
           {
                {GIBDDBillSource.GIBDD, "www.gibdd.ru"},
                {GIBDDBillSource.MADI, "madi.mos.ru"},
                {GIBDDBillSource.AMPP, "parking.mos.ru"},
                {GIBDDBillSource.None, string.Empty}
           };
        /// <summary>
        /// Maps each bill source to the address DoGoToGibddBillSourceContactCommand opens. An empty
        /// value for None means nothing is opened.
        /// </summary>
        private static readonly Dictionary<GIBDDBillSource, string> GibddContactAddresByGibddBillSource =
           new Dictionary<GIBDDBillSource, string>
           {
                {GIBDDBillSource.GIBDD, "http://www.gibdd.ru/contacts"},
                {GIBDDBillSource.MADI, "http://madi.mos.ru/contacts/info"},
                {GIBDDBillSource.AMPP, "http://parking.mos.ru"},
                {GIBDDBillSource.None, string.Empty}
           };

        public string GibddBillSourceTitleFormatted
        {
            get
            {
                string titleFormatted = string.Empty;
                if (PaymentItem != null)
                {
                    // When the source is not a key, TryGetValue overwrites the variable with null.
                    // A source outside the table therefore returns null, not the empty string.
                    GibddTitleByGibddBillSource.TryGetValue(PaymentItem.GibddBillSource, out titleFormatted);
                }
                return titleFormatted;
            }
        }

        public string GibddBillSourceContact
        {
            get
            {
                string contact = string.Empty;
                if (PaymentItem != null)
                {
                    // Same lookup pattern as the title: an unknown source yields null, and a
                    // missing PaymentItem yields an empty string.
                    GibddContactByGibddBillSource.TryGetValue(PaymentItem.GibddBillSource, out contact);
                }
                return contact;
            }
        }

        private string _feedStatusDescription;
        public string FeedStatusDescription
        {
            get { return _feedStatusDescription; }
            set
            {
                _feedStatusDescription = value;
                RaisePropertyChanged(() => FeedStatusDescription);
            }
        }

        private bool _isGoToSupportVisible;
        public bool IsGoToSupportVisible
        {
            get { return _isGoToSupportVisible; }
            set
            {
                _isGoToSupportVisible = value;
                RaisePropertyChanged(() => IsGoToSupportVisible);
                RaisePropertyChanged(() => GoToSupportText);
            }
        }

        /// <summary>
        /// Optional hook. When set, DoMailPdf calls it instead of downloading and emailing the PDF
        /// itself.
        /// </summary>
        public Action MailPdf { get; set; }

        private bool _isRepeatPaymentOrGetPdf;
        public bool IsRepeatPaymentOrGetPdf
        {
            get { return _isRepeatPaymentOrGetPdf; }
            set
            {
                _isRepeatPaymentOrGetPdf = value;
                RaisePropertyChanged(() => IsRepeatPaymentOrGetPdf);
                RaisePropertyChanged(() => RepeatPaymentOrGetPdfText);
            }
        }

        public bool IsSendToVisible
        {
            get
            {
                // The support button changes its label to sending to ZENDATRA only for ZENDATRA payments
                // with the Problem status.
                return PaymentItem?.IsZendatra == true && Payment?.CommonStatusType == PaymentCommonStatus.Problem;
            }
        }

        public string GoToSupportText => IsSendToVisible ? StringResources.SendToZENDATRA : StringResources.SendToSupport;

        /// <summary>
        /// Uses the same condition as DoRepeatPaymentOrMailPdfCommand, so the label matches the
        /// action. It reads Payment directly, so Payment must be set before the view asks for this
        /// text.
        /// </summary>
        public string RepeatPaymentOrGetPdfText
        {
            get
            {
                if (!string.IsNullOrEmpty(Payment.ReturnBillId) && (Payment.CommonStatusType == PaymentCommonStatus.Error))
                {
                    return StringResources.PaymentDetails_RepeatPayment;
                }
                return StringResources.SaveOrSendСheck;
            }
        }

        private string _navigationStatusBlock;
        public string NavigationStatusBlock
        {
            get { return _navigationStatusBlock; }
            set
            {
                _navigationStatusBlock = value;
                RaisePropertyChanged(() => NavigationStatusBlock);
                RaisePropertyChanged(() => IsNavigationStatusBlock);
            }
        }

        /// <summary>
        /// True whenever ShowCommentForPaymentStatus has set a non-empty navigation text. The
        /// NavigationStatusBlock setter raises it.
        /// </summary>
        public bool IsNavigationStatusBlock => !string.IsNullOrEmpty(NavigationStatusBlock);

        public DateTime FeedDate
        {
            get { return _feedDate; }
            set
            {
                _feedDate = value;
                RaisePropertyChanged(() => FeedDate);
            }
        }

        public PaymentDetailsViewModel(IFeedContentProvider feedContentProvider)
        {
            _feedContentProvider = feedContentProvider;
        }

        private string _feedItemId;
        /// <summary>
        /// Receives the navigation parameters. listStatus is the status number the list showed;
        /// ViewLoaded compares it with the loaded status. An empty paymentJson leaves Payment,
        /// PaymentItem and BillNumber unset until details load.
        /// </summary>
        public void Init(string paymentJson, string feedItemId, string feedExtId, int listStatus)
        {
            _feedItemId = feedItemId;
            _feedExtId = feedExtId;
            _listStatus = listStatus;

            if (!string.IsNullOrEmpty(paymentJson))
            {
                var payment = paymentJson.DeserializeJson<Payment>();
                // Only the first payment item is used anywhere on this screen. An empty item list
                // leaves PaymentItem null and BillNumber empty.
                PaymentItem = payment.PaymentItems.FirstOrDefault();
                BillNumber = PaymentItem != null
                   ? PaymentItem.BillNumber
                   : string.Empty;
                Payment = payment;
            }
        }

        private int _listStatus;
        /// <summary>
        /// Declared async void and overriding a lifecycle hook, so every failure must be caught
        /// inside. The catch below handles exceptions from the whole load sequence.
        /// </summary>
        public override async void ViewLoaded()
        {
            // грузим детализацию, чтобы получить сумму и финальный статус и проч.
            base.ViewLoaded();

            // Hands ViewLoaded itself to the reachability check. Without either identifier nothing
            // is fetched, and ShowCommentForPaymentStatus is not run, so only the Init data is
            // shown.
            if (!CheckHostReachability(ViewLoaded) || !(_feedItemId.HasValue() || _feedExtId.HasValue()))
            {
                return;
            }

            ShowIndicator(StringResources.Loading);

            try
            {
                // Starts as an empty response. One of the two branches below replaces it, because
                // the guard above requires at least one identifier.
                BaseServiceResponse<FeedItemDetails> itemDetailsServiceResponse = new BaseServiceResponse<FeedItemDetails>();
                if (_feedItemId.HasValue())
                {
                    // The feed item id wins when both identifiers are present. The external id
                    // lookup is made as a SUBJ_PAYMENT feed type.
                    itemDetailsServiceResponse = await _feedContentProvider.GetFeedItemDetails(_feedItemId);
                }
                else if (_feedExtId.HasValue())
                {
                    itemDetailsServiceResponse = await _feedContentProvider.GetFeedItemDetails(FeedType.SUBJ_PAYMENT, _feedExtId, false, false);
                }
                
                // Hidden before the response check, so the indicator is gone whichever way the
                // check goes. LoadPaymentInfo later runs without an indicator.
                HideIndicator();
                if (CheckServiceResponse(itemDetailsServiceResponse, ViewLoaded, CommonStrings.ServiceNotAvailable_PaymentDetails))
                {
                    // Publishes _feedItemId. When the screen was opened by external id only, that
                    // value is null.
                    Mvx.Resolve<IMvxMessenger>().Publish(new UpdateFeedItemMessage(this, _feedItemId));
                    // A listStatus of zero or less skips the comparison. For example, if the list
                    // showed 2 and the loaded status casts to 3, NeedFeedUpdate is set so the feed
                    // refreshes.
                    if (_listStatus > 0)
                    {
                        if (itemDetailsServiceResponse?.Data != null && ((int)itemDetailsServiceResponse.Data.Status != _listStatus))
                        {
                            Settings.NeedFeedUpdate = true;
                        }
                    }

                    Payment = itemDetailsServiceResponse.Data.Detail.Payment;
                    // StatusUpdated, not CreateTime, becomes FeedDate. The 24- and 48-hour checks
                    // that use FeedDate therefore count from the last status change.
                    FeedDate = Payment.StatusUpdated;
                    FeedStatus = itemDetailsServiceResponse.Data.Status;
                    // With no items in the loaded payment, PaymentItem and BillNumber keep
                    // whatever Init set from the JSON.
                    if (itemDetailsServiceResponse.Data.Detail.Payment.PaymentItems.Any())
                    {
                        PaymentItem = itemDetailsServiceResponse.Data.Detail.Payment.PaymentItems.FirstOrDefault();
                        BillNumber = PaymentItem != null ? PaymentItem.BillNumber : string.Empty;
                    }
                    // Awaited before ShowCommentForPaymentStatus runs, because the FK quittance
                    // properties read BillResp, which this call fills.
                    await LoadPaymentInfo();
                }

                // These lines run even when the response check fails. In that case the comment and
                // flags are built from the payment passed to Init, if there was one.
                RaisePropertyChanged(() => IsBannerVisible);
                ShowCommentForPaymentStatus();
                DataLoaded();
                RaisePropertyChanged(() => FeedStatusDescription);
                RaisePropertyChanged(() => IsRepeatPaymentOrGetPdf);
                RaisePropertyChanged(() => IsGoToSupportVisible);
                RaisePropertyChanged(() => RepeatPaymentOrGetPdfText);
                RaisePropertyChanged(() => GoToSupportText);
                RaisePropertyChanged(() => IsNavigationStatusBlock);
                RaisePropertyChanged(() => IsSendToVisible);
            }
            catch (Exception ex)
            {
                // Logs the full exception text and hides the indicator. The flags and description
                // stay as they were before the failure.
                Mvx.Trace(ex.ToLongString());
                HideIndicator();
            }
        }

        /// <summary>
        /// Does nothing when BillNumber is empty, and BillResp then keeps its previous value. The
        /// parameter dictionary is sent exactly as built, with both switches as the string false.
        /// </summary>
        private async Task LoadPaymentInfo()
        {
            if (!string.IsNullOrEmpty(BillNumber))
            {
                var paymentStatusResult = await Mvx.Resolve<IPaymentContentProvider>().BillByParams(new Dictionary<string, string>
                {
                    { PaymentConstants.BillNumber, BillNumber },
                    { "ci", "false" },
                    { "subscribe", "false" }
                });
                // HasError != false is true both when the result is null and when HasError is
                // true. Either case clears BillResp, so the quittance properties read null.
                BillResp = paymentStatusResult?.HasError != false ? null : paymentStatusResult.Data;
            }
        }

        /// <summary>
        /// This builds the explanation text and button flags from CommonStatusType. Flags are only
        /// ever set to true here, except for a few explicit false assignments, so values from an
        /// earlier call carry over. Within the Problem branch, later checks overwrite earlier ones:
        /// the FSSP text, then an underpayment comment, then ZENDATRA, then quittance status "3" wins.
        /// </summary>
        public void ShowCommentForPaymentStatus()
        {
            // Resolved up front, but only the FSSP branch reads it.
            var informers = Mvx.Resolve<InformersContainer>();

            // Cleared on every call, so a status that matches no case, or a null Payment, shows no
            // description.
            FeedStatusDescription = string.Empty;
            if (Payment != null)
            {
                switch (Payment.CommonStatusType)
                {
                    case PaymentCommonStatus.Pay:
                        // Counts from CreateTime. For example, a payment created 30 hours ago gets
                        // StatusDescription2 and shows the support button, while one created 10
                        // hours ago gets StatusDescription15.
                        if ((DateTime.Now - Payment.CreateTime).TotalHours <= 24)
                        {
                            FeedStatusDescription = StringResources.PaymentDetails_StatusDescription15;
                        }
                        else
                        {
                            FeedStatusDescription = StringResources.PaymentDetails_StatusDescription2;
                            IsGoToSupportVisible = true;
                        }
                        break;
                    case PaymentCommonStatus.INPROGRESS:
                        IsRepeatPaymentOrGetPdf = true;
                        // Supplier codes are lower-cased before comparison. A match therefore
                        // depends on the SupplierCode values being lowercase. This dereferences
                        // PaymentItem and its Supplier without null checks.
                        if (PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.Gibdd) ||
                            PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.StateDuty))
                        {
                            if (FKQuittanceStatus == "1")
                            {
                                IsRepeatPaymentOrGetPdf = true;
                                NavigationStatusBlock = StringResources.PaymentDetails_WhatIsSystemPayments;
                                FeedStatusDescription = StringResources.PaymentDetails_StatusDescription7;
                            }
                        }
                        // && binds tighter than ||, so this reads as (status is neither "1" nor
                        // "3") or status is null. With status "2", 30 hours after FeedDate gives
                        // StatusDescription3, and 60 hours gives StatusDescription4 plus the
                        // support button. Status "1" keeps StatusDescription7 from above.
                        if ((DateTime.Now - FeedDate).TotalHours <= 48 && (FKQuittanceStatus != "1" && FKQuittanceStatus != "3" || FKQuittanceStatus == null))
                        {
                            FeedStatusDescription = StringResources.PaymentDetails_StatusDescription3;
                        }
                        else if (FKQuittanceStatus != "1" && FKQuittanceStatus != "3" || FKQuittanceStatus == null)
                        {
                            FeedStatusDescription = StringResources.PaymentDetails_StatusDescription4;
                            IsGoToSupportVisible = true;
                        }
                        break;
                    case PaymentCommonStatus.Error:
                        // Execution errors and timeouts get StatusDescription14 and leave the
                        // repeat flag untouched.
                        if (Payment.StatusType == PaymentStatus.PayExecutionError || Payment.StatusType == PaymentStatus.PayExecutionTimout)
                        {
                            FeedStatusDescription = StringResources.PaymentDetails_StatusDescription14;
                        }
                        else if (Payment.StatusType == PaymentStatus.PAYMENT_DENIED)
                        {
                            // Payments made by the MOBTEL method get the mobile-specific denial
                            // text; all other methods get StatusDescription5.
                            FeedStatusDescription = Payment.PayMethod.Code == "MOBTEL"
                                ? StringResources.PaymentDetails_MobilePaymentDeniedDescription
                                : StringResources.PaymentDetails_StatusDescription5;
                            // Unlike most assignments here, this can set the flag to false.
                            // Repeating is offered only when a return bill exists and FeedDate is
                            // at most 24 hours old.
                            IsRepeatPaymentOrGetPdf = !string.IsNullOrEmpty(Payment.ReturnBillId) && (DateTime.Now - FeedDate).TotalHours <= 24;
                        }
                        else
                        {
                            // For other errors, the return bill and the 24-hour window choose
                            // between StatusDescription5, StatusDescription6 with repeat enabled,
                            // and an empty text with repeat disabled.
                            if (string.IsNullOrEmpty(Payment.ReturnBillId))
                            {
                                FeedStatusDescription = StringResources.PaymentDetails_StatusDescription5;
                            }
                            else if ((DateTime.Now - FeedDate).TotalHours <= 24)
                            {
                                FeedStatusDescription = StringResources.PaymentDetails_StatusDescription6;
                                IsRepeatPaymentOrGetPdf = true;
                            }
                            else
                            {
                                FeedStatusDescription = string.Empty;
                                IsRepeatPaymentOrGetPdf = false;
                            }
                        }
                        break;
                    case PaymentCommonStatus.Problem:
                        {
                            IsRepeatPaymentOrGetPdf = true;
                            if (PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.Gibdd) ||
                                PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.StateDuty))
                            {
                                if (FKQuittanceStatus == "1")
                                {
                                    IsRepeatPaymentOrGetPdf = true;
                                    NavigationStatusBlock = StringResources.PaymentDetails_WhatIsSystemPayments;
                                    FeedStatusDescription = StringResources.PaymentDetails_StatusDescription7;
                                }
                            }
                            if (PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.Fssp))
                            {
                                var data = informers.Judicial.Debts.FirstOrDefault(x =>
                                (x as JudicialDebtDecor)?.IdNum == PaymentItem.BillNumber);
                                // Builds the bailiff contact suffix. With both parts present it
                                // gives "(name, phone)". With only the name it gives "(name)",
                                // because interpolating a null or empty phone adds nothing.
                                var spiData = string.Empty;
                                if (Payment.SpiShortName.HasValue() && Payment.SpiTelephone.HasValue())
                                {
                                    spiData = $"({Payment.SpiShortName}, {Payment.SpiTelephone})";
                                }
                                else if (Payment.SpiShortName.HasValue() || Payment.SpiTelephone.HasValue())
                                {
                                    spiData = $"({Payment.SpiShortName}{Payment.SpiTelephone})";
                                }

                                NavigationStatusBlock = StringResources.PaymentDetails_Features;
                                IsRepeatPaymentOrGetPdf = true;
                                
                                // An amount above zero selects StatusDescription8 and exactly zero
                                // selects StatusDescription9, both formatted with spiData. A
                                // negative amount leaves the description unchanged, and a missing
                                // amount clears it.
                                if (IpPaymentAmount.HasValue())
                                {
                                    if (int.Parse(IpPaymentAmount) > 0)
                                    {
                                        FeedStatusDescription = string.Format(StringResources.PaymentDetails_StatusDescription8, spiData);
                                        NavigationStatusBlock = StringResources.PaymentDetails_Features;
                                    }
                                    if (int.Parse(IpPaymentAmount) == 0)
                                    {
                                        NavigationStatusBlock = StringResources.PaymentDetails_Features;
                                        FeedStatusDescription = string.Format(StringResources.PaymentDetails_StatusDescription9, spiData);
                                    }
                                }
                                else
                                {
                                    NavigationStatusBlock = StringResources.PaymentDetails_Features;
                                    FeedStatusDescription = string.Empty;
                                }
                            }
                            // A quittance comment containing the underpayment word, matched after
                            // ToLower, becomes the description itself. StatusDescription10 is
                            // appended for state duty suppliers or whenever MultiplierSize is
                            // present.
                            if (FkQuittanceComment != null)
                            {
                                IsRepeatPaymentOrGetPdf = true;
                                if (FkQuittanceComment.ToLower().Contains("недоплата"))
                                {
                                    var description = new StringBuilder(FkQuittanceComment);

                                    if (PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.StateDuty) || MultiplierSize != null)
                                    {
                                        description.Append(" " + StringResources.PaymentDetails_StatusDescription10);
                                    }
                                    FeedStatusDescription = description.ToString();
                                }
                            }
                            if (PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.Zendatra))
                            {
                                // ZENDATRA payments within 10 days of CreateTime get a waiting text
                                // with support hidden. After that, support is shown only when
                                // there is no multiplier.
                                if ((DateTime.Now - Payment.CreateTime).TotalDays <= 10)
                                {
                                    IsRepeatPaymentOrGetPdf = true;
                                    IsGoToSupportVisible = false;
                                    FeedStatusDescription = StringResources.PaymentDetails_StatusDescription11;
                                }
                                else if (string.IsNullOrEmpty(MultiplierSize))
                                {
                                    IsRepeatPaymentOrGetPdf = true;
                                    IsGoToSupportVisible = true;
                                    FeedStatusDescription = StringResources.PaymentDetails_StatusDescription12;
                                }
                            }

                            // Checked last, so for Gibdd, state duty and fine suppliers quittance
                            // status "3" replaces any text set above, sets the navigation block
                            // and shows support.
                            if (FKQuittanceStatus == "3")
                            {
                                if (PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.Gibdd) || PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.StateDuty) || PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.Fine))
                                {
                                    IsGoToSupportVisible = true;
                                    NavigationStatusBlock = StringResources.PaymentDetails_WhatIsSystemPayments;
                                    FeedStatusDescription = StringResources.PaymentDetails_StatusDescription13;
                                }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Commands are created lazily on first access and cached in the backing field, so bindings
        /// always receive the same instance.
        /// </summary>
        public ICommand NavigationStatusBlockCommand => _navigationStatusBlockCommand ?? (_navigationStatusBlockCommand = new MvxCommand(DoNavigationStatusBlockCommand));
        private MvxCommand _navigationStatusBlockCommand;
        /// <summary>
        /// Reads QuittanceStatusFK from Payment itself, not the FK attributes from BillResp that
        /// ShowCommentForPaymentStatus uses. Gibdd with status "1", or status "3" with Gibdd or a
        /// fee discount, opens the GisGmp FAQ; every other case opens the general support screen.
        /// </summary>
        private void DoNavigationStatusBlockCommand()
        {
            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter() { Parameters = { { MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Null }} });

            if (PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.Gibdd))
            {
                if (Payment?.QuittanceStatusFK == "1")
                {
                    ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.GisGmp });
                    return;
                }
            }
            if (Payment?.QuittanceStatusFK != null && Payment.QuittanceStatusFK == "3")
            {
                if (PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.Gibdd) || Payment.FeeDiscountSize != null)
                {
                    ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.GisGmp });
                    return;
                }
            }
            ShowViewModel<SupportViewModel>();
        }

        /// <summary>
        /// Appends the payment identifiers, status, supplier and amounts to the base support text,
        /// each on its own line. Payment and PaymentItem must be set before this is called.
        /// </summary>
        protected override string GetSupportTextInternal()
        {
            var sb = new StringBuilder(base.GetSupportTextInternal());
            sb.AppendLine(string.Empty);
            sb.AppendLine($"Идентификатор платежа: {Payment.PaymentId}");
            sb.AppendLine($"Номер счета: {BillNumber}");
            sb.AppendLine($"Статус платежа: {Payment.StatusName}");
            sb.AppendLine($"Имя платежа: {Payment.PaymentName}");
            sb.AppendLine($"Имя поставщика: {PaymentItem.Supplier.Name}");
            sb.AppendLine($"Дата: {Payment.Date}");
            sb.AppendLine($"Сумма со скидкой: {Payment.Amount}");
            sb.AppendLine($"Сумма без скидки: {Payment.OriginalAmount}");
            sb.AppendLine($"Пошлина: {Payment.Fee}");
            return sb.ToString();
        }

        protected override void DoWriteToSupportCommand(string source)
        {
            // Ignores the given source and always passes a PaymentDetails route built from
            // _feedItemId. That id is empty when the screen was opened by external id.
            base.DoWriteToSupportCommand(string.Format("PaymentDetails?id={0}", _feedItemId));
        }

        /// <summary>
        /// Takes the bill source as the command parameter, so the view decides which source's
        /// contact page to open.
        /// </summary>
        public ICommand GoToBillSourceContactCommand => _goToGibddBillSourceContactCommand ?? (_goToGibddBillSourceContactCommand = new MvxCommand<GIBDDBillSource>(DoGoToGibddBillSourceContactCommand));
        private MvxCommand<GIBDDBillSource> _goToGibddBillSourceContactCommand;

        public ICommand RepeatPaymentOrMailPdfCommand => _mailPdfCommand ?? (_mailPdfCommand = new MvxCommand(DoRepeatPaymentOrMailPdfCommand));
        private MvxCommand _mailPdfCommand;

        public ICommand ShowFaqCommand => _showFaqCommand ?? (_showFaqCommand = new MvxCommand(DoShowFaqCommand));
        private MvxCommand _showFaqCommand;


        public ICommand GoToSupportCommand => _goToSupportCommand ?? (_goToSupportCommand = new MvxCommand(DoGoToSupportCommand));
        private MvxCommand _goToSupportCommand;

        private void DoShowFaqCommand()
        {
            ReportMetricaEvent(MetrikaEvents.FromPaymentScreenTo, MetrikaEvents.Params.ToSupport, "parameter");
            // Opens the FAQ entry about the discounted payment after reporting the transition to
            // metrics.
            ShowViewModel<SupportQuestionDetailsViewModel>(new { code = HardFaqLinks.Discount30Payment });
        }

        private void DoGoToGibddBillSourceContactCommand(GIBDDBillSource source)
        {
            string contactUrl;
            // Opens a page only for a known source with a non-empty address. None, or a source
            // outside the table, does nothing.
            if (GibddContactAddresByGibddBillSource.TryGetValue(source, out contactUrl) && !string.IsNullOrEmpty(contactUrl))
            {
                OpenUrlCommand.Execute(contactUrl);
            }
        }

        /// <summary>
        /// Each status opens support only after its own waiting period: more than 24 hours for Pay
        /// and more than 48 hours for Progress, counted from FeedDate. Error does nothing, and a
        /// ZENDATRA Problem opens the tax site after 14 days.
        /// </summary>
        private void DoGoToSupportCommand()
        {
            //тут карта навигации - по разному вести в зависимости от статуса платежа и срока платежа
            switch (Payment.CommonStatusType)
            {                
                case PaymentCommonStatus.Pay:
                    // Counts from FeedDate, while the button's visibility in
                    // ShowCommentForPaymentStatus counts from CreateTime.
                    if ((DateTime.Now - FeedDate).TotalHours > 24)
                    {
                        DoWriteToSupportCommand(null);
                    }
                    break;

                case PaymentCommonStatus.INPROGRESS:
                    if ((DateTime.Now - FeedDate).TotalHours > 48)
                    {
                        DoWriteToSupportCommand(null);
                    }
                    break;

                case PaymentCommonStatus.Problem:
                    {
                        // The ZENDATRA check does not return. For example, an item whose FeedDate
                        // is 20 days old and whose quittance status is "3" with a fee discount
                        // both opens the page and goes on to write to support.
                        if (PaymentItem.IsZendatra)
                        {
                            if ((DateTime.Now - FeedDate).TotalDays > 14)
                            {
                                OpenUrlCommand.Execute("https://www.nalog.ru");
                            }
                        }
                        if (Payment?.QuittanceStatusFK != null && Payment.QuittanceStatusFK == "3")
                        {
                            if (PaymentItem.Supplier.Code.ToLower().Equals(SupplierCode.Gibdd) || Payment.FeeDiscountSize != null)
                            {
                                DoWriteToSupportCommand(null);
                            }
                            // Returns whether or not support was opened, which ends the method
                            // just as the break below would.
                            return;
                        }
                        break;
                    }
                case PaymentCommonStatus.Error:
                    break;
            }
        }

        //Экран show bill
        private async void DoRepeatPaymentOrMailPdfCommand()
        {
            // A failed payment with a return bill opens the bill screen, passing the payment
            // number, the return bill id and the first item's supplier code. Otherwise the PDF is
            // mailed, and on Android only after storage permission is granted.
            if (!string.IsNullOrEmpty(Payment.ReturnBillId) && (Payment.CommonStatusType == PaymentCommonStatus.Error))
            {
                ShowViewModel<BillViewModel>(new
                {
                    paymentId = Payment.Number,
                    returnBillId = Payment.ReturnBillId,
                    SupplierCode = Payment.PaymentItems.FirstOrDefault()?.Supplier.Code
                });
            }
            else if (Mvx.Resolve<ITargetPlatform>().Platform == Platform.Droid)
            {
                await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage, () => { DoMailPdf(); });
            }
            else
            {
                DoMailPdf();
            }
        }
        /// <summary>
        /// Declared async void and called from callbacks, so nothing awaits its completion. With no
        /// MailPdf hook it downloads the PDF and, if that succeeds, emails it with subject and body
        /// formatted from the first item's bill name, number and date.
        /// </summary>
        private async void DoMailPdf()
        {
            if (MailPdf != null)
            {
                MailPdf();
            }
            else
            {
                var filePdf = await GetPaymentPdf();
                if (filePdf != null)
                {
                    var subject = string.Format(StringResources.PaymentDetails_EmailSubjectFormat, PaymentItem.BillName);
                    var body = string.Format(StringResources.PaymentDetails_EmailTextFormat, PaymentItem.BillName, PaymentItem.BillNumber, PaymentItem.BillDate);

                    await Mvx.Resolve<IFileOperationsPlugin>().EmailFile(filePdf, null, null,
                                    subject,
                                    body);
                }
            }
        }

        /// <summary>
        /// Requests the PDF for the payment and its first item with an indicator shown. It returns
        /// null when the response check fails.
        /// </summary>
        public async Task<File> GetPaymentPdf()
        {
            ShowIndicator();

            var pdfData = await Mvx.Resolve<IPaymentContentProvider>().GetPaymentPdf(Payment.PaymentId,
                PaymentItem.PaymentItemId);

            HideIndicator();

            if (CheckServiceResponse(pdfData, false))
            {
                // The body is decoded from the base64 payload. The name is the Payment resource
                // text plus the extension mapped from the MIME type, and a new GUID serves as the
                // mnemonic, so every download gets a distinct one.
                return new File
                {
                    Body = Convert.FromBase64String(pdfData.Data.Data.DataBase64),
                    Name = StringResources.Payment + FileHelper.GetExtensionByMime(pdfData.Data.MimeType, true),
                    Mnemonic = Guid.NewGuid().ToString()
                };
            }
            return null;
        }

        protected override void DoHeadsetCommand(string parameter)
        {
            // Replaces the parameter with the same PaymentDetails route as
            // DoWriteToSupportCommand, so both contact paths identify the feed item the same way.
            base.DoHeadsetCommand(string.Format("PaymentDetails?id={0}", _feedItemId));
        }
    }
}
