/*
 * Runs an in-app web payment: Init stores serialized creation parameters and/or a ready payment
 * result, and ViewLoaded either creates the payment through IPaymentContentProvider or reuses that
 * result. CreateUrl turns the result into the page address in Url and saves the decoded return
 * prefix in _redirectUrlDecoded. The view then passes each address it navigates to through
 * ShouldLoadNextUrl and ParseUrl. Reaching the return prefix marks the payment or multipayment in
 * the feed, clears cached requests, flags informers and feed for refresh and opens the payment
 * feed. ParseUrl does nothing until ViewLoaded has set a positive _paymentId or _multiPaymentId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Hints;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.ContentProviders.Face;
using SolnoLor.ContentProviders.Payment.Parameters;
using SolnoLor.Data.Repository;
using SolnoLor.Entities;
using SolnoLor.Entities.Cache;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Payment;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.ViewModels
{
    public class BillWebPaymentViewModel : BusyCapableViewModel
    {        
        /// <summary>
        /// CreateUrl compares attribute names to this case-insensitively to find the return
        /// address.
        /// </summary>
        private const string URL_RETURN_ATTR = "URL_RETURN";

        private readonly MvvmCross.Platform.Platform.IMvxJsonConverter _jsonConverter;
        private readonly IPaymentContentProvider _paymentContentProvider;        
        private readonly IMvxMessenger _messenger;

        PaymentResult _paymentResult;
        PaymentCreateParameter _createPaymentRequest;
        MvxCommand _closeCommand;
        string _billSource;
        string _ipshAttributes;
        string _url;
        string _serviceTargetId;
        /// <summary>
        /// Decoded prefix of the return address: null until CreateUrl meets the return attribute,
        /// and empty when its value holds neither marker word, which turns off both prefix checks.
        /// </summary>
        string _redirectUrlDecoded;
        bool _isFromForm = false;
        bool _hasDiscount;
        /// <summary>
        /// Both ids come from the payment result; while both are zero or less, ParseUrl ignores
        /// every address.
        /// </summary>
        long _paymentId = 0;
        long _multiPaymentId = 0;
        /// <summary>
        /// Number of bills in a multi-bill request, used only as an event parameter.
        /// </summary>
        int _multipaymentCount;

        public override string PageTitle => "Оплата";

        public string PayMethodCode { get; set; }

        public string Url
        {
            get
            {
                return _url;
            }

            set
            {
                _url = value;
                this.RaisePropertyChanged(() => Url);
            }
        }

        public BillWebPaymentViewModel
            (
                IPaymentContentProvider paymentContentProvider,
                MvvmCross.Platform.Platform.IMvxJsonConverter jsonConverter,
                IMvxMessenger messenger
            )
        {
            _paymentContentProvider = paymentContentProvider;
            _jsonConverter = jsonConverter;
            _messenger = messenger;
        }

        /// <summary>
        /// Empty JSON strings leave the request or the result null, and ViewLoaded closes the page
        /// when both are null; PayMethodCode is filled only from the request.
        /// </summary>
        public void Init(string createPaymentRequestSerialized, string serializedPaymentResult, string billSource, bool hasDiscount, bool isFromForm, string ipshAttributes, string serviceTargetId)
        {
            _billSource = billSource;
            _hasDiscount = hasDiscount;
            _isFromForm = isFromForm;
            _ipshAttributes = ipshAttributes;
            _serviceTargetId = serviceTargetId;

            if (createPaymentRequestSerialized.HasValue())
            {
                _createPaymentRequest = _jsonConverter.DeserializeObject<PaymentCreateParameter>(createPaymentRequestSerialized);
                PayMethodCode = _createPaymentRequest.PaymentOrder.PayMethodCode;
            }

            if (serializedPaymentResult.HasValue())
            {
                _paymentResult = _jsonConverter.DeserializeObject<PaymentResult>(serializedPaymentResult);
            }
        }

        public override async void ViewLoaded()
        {
            base.ViewLoaded();

            // The body runs only when CheckHostReachability returns true, and ViewLoaded itself is
            // handed to it as the callback.
            if (CheckHostReachability(ViewLoaded))
            {
                if (_createPaymentRequest == null && _paymentResult == null)
                {
                    Close(this);
                    return;
                }

                // A result passed to Init skips creation; otherwise the request is sent with the
                // busy indicator shown around the await.
                if (_paymentResult == null)
                {
                    ShowIndicator(StringResources.Loading);

                    var paymentCreationResult = await _paymentContentProvider.CreatePayment(_createPaymentRequest);

                    HideIndicator();

                    // Error code "10" is handled before CheckServiceResponse: the bill ids from
                    // the request are shown and the page closes when the alert is dismissed. For
                    // list items with ids 5 and 7 the message lists "5\n7".
                    if (paymentCreationResult != null && paymentCreationResult.Data != null && paymentCreationResult.Data.HasError && paymentCreationResult.Data.Error.Code.Equals("10"))
                    {
                        if (_createPaymentRequest.PaymentOrderItem != null)
                        {
                            ShowAlert(string.Format(StringResources.BillError_NoData, _createPaymentRequest.PaymentOrderItem.BillId), StringResources.Close, () => { Close(this); }, StringResources.Error);
                        };

                        if (_createPaymentRequest.PaymentOrderItems != null)
                        {
                            ShowAlert(string.Format(StringResources.BillError_NoData, string.Join("\n", _createPaymentRequest.PaymentOrderItems.PaymentOrderItems.Select(x => x.BillId))), StringResources.Close, () => { Close(this); }, StringResources.Error);
                        }

                        return;
                    }

                    if (CheckServiceResponse(paymentCreationResult, ViewLoaded, CommonStrings.ServiceNotAvailable_BillOptions))
                    {
                        // A missing result leaves both ids at zero, so ParseUrl will later ignore
                        // all addresses.
                        _paymentId = paymentCreationResult.Data.PaymentResult?.Id ?? 0;
                        _multiPaymentId = paymentCreationResult.Data.PaymentResult?.MultipaymentId ?? 0;
                        _multipaymentCount = _createPaymentRequest.PaymentOrderItems?.PaymentOrderItems?.Count() ?? 0;

                        ReportMetricaEvent(MetrikaEvents.WebPaymentCreated, _billSource, "parameter");

                        // Only a positive multipayment id is reported as a multipayment.
                        if (_multiPaymentId > 0)
                        {
                            ReportMetricaEvent(MetrikaEvents.Multipayment, _multipaymentCount.ToString(), _billSource);
                        }

                        if (paymentCreationResult.Data != null && paymentCreationResult.Data.PaymentResult != null)
                        {
                            CreateUrl(paymentCreationResult.Data.PaymentResult);
                        }
                    }
                }
                else
                {
                    // A result from Init brings its own ids; _multipaymentCount stays zero on this
                    // path.
                    _paymentId = _paymentResult.Id;
                    _multiPaymentId = _paymentResult.MultipaymentId;

                    CreateUrl(_paymentResult);
                }
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                // The command is created on first access and then reused.
                _closeCommand = _closeCommand ?? new MvxCommand(DoCloseCommand);
                return _closeCommand;
            }
        }

        /// <summary>
        /// Leaves the page without paying: back to WebFormServiceViewModel when opened from a form,
        /// otherwise to the payment feed, by showing FeedViewModel on Droid and WinRT or by opening
        /// the feed menu section on other platforms. NeedFeedUpdate is set before any of these
        /// paths.
        /// </summary>
        void DoCloseCommand()
        {
            ReportMetricaEvent(MetrikaEvents.WebPaymentGoBack);
            Settings.NeedFeedUpdate = true;

            if (_isFromForm)
            {
                ChangePresentation(new BackNavigationHint()
                {
                    ViewModelTypes = new List<Type> { typeof(WebFormServiceViewModel) }
                });
            }
            else
            {
                var target = Mvx.Resolve<ITargetPlatform>().Platform;

                if (target == Platform.Droid || target == Platform.WinRT)
                {
                    ShowViewModel<Feed.FeedViewModel>(new
                    {
                        type = 2,
                        source = nameof(FeedType.Payment),
                        reload = false
                    });
                }
                else
                {
                    Settings.FeedFilter = FeedType.Payment;

                    ChangePresentation(new OpenMenuItemHint()
                    {
                        Section = ViewModels.Common.Section.Feed,
                        Params = new Dictionary<string, string>()
                        {
                            { "current_filter", FeedType.Payment.ToString() }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Обработчик URL адреса
        /// </summary>
        /// <param name="url">Адрес страницы которую пытаемся загрузить</param>
        /// <returns>True если можно загружать, False если в этом нет смысла</returns>
        public bool ShouldLoadNextUrl(string url)
        {
            // With no address or no known return prefix every load is allowed.
            if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(_redirectUrlDecoded))
            {
                return true;
            }

            return !(url.StartsWith(_redirectUrlDecoded, StringComparison.Ordinal)) &&
                !(url.Contains("idp/AuthnEngine"));
        }

        /// <summary>
        /// Reacts to an address the view reached: the return prefix completes the payment, an
        /// idp/AuthnEngine address closes the page, and any other address is ignored.
        /// </summary>
        public async Task ParseUrl(string url)
        {
            Mvx.Trace(url);

            if (_paymentId <= 0 && _multiPaymentId <= 0)
            {
                return;
            }

            // Same ordinal prefix test as ShouldLoadNextUrl, so an address blocked there still
            // completes the payment here.
            if (!(string.IsNullOrWhiteSpace(_redirectUrlDecoded)) &&
                (url.StartsWith(_redirectUrlDecoded, StringComparison.Ordinal)))
            {
                //Метрика
                if (_billSource == StringResources.Gibdd)
                {
                    // Bills whose source is the Gibdd string report the discount flag together
                    // with the source.
                    var discount = _hasDiscount ? StringResources.WithDiscount : StringResources.WithoutDiscount;
                    ReportMetricaEvent(MetrikaEvents.WebPaymentPassed, _billSource + " " + discount, "parameter");
                }
                else if (_billSource == StringResources.Duty)
                {
                    ReportMetricaEvent(MetrikaEvents.WebPaymentPassed, _serviceTargetId, "tax");
                }
                else
                {
                    ReportMetricaEvent(MetrikaEvents.WebPaymentPassed, _billSource, "parameter");
                }

                //Отмечаем оплату как "Выполнено"
                var feedContentProvider = Mvx.Resolve<IFeedContentProvider>();

                //Отмечаем мультиоплату как "Выполнено"
                if (_multiPaymentId > 0)
                {
                    ReportMetricaEvent(MetrikaEvents.FinishMultipayment,
                                                _multipaymentCount.ToString(),
                                                _billSource);

                    // The multipayment and the single payment are each marked only when their id
                    // is positive, so both calls can run for one address.
                    await feedContentProvider.MultipaymentMarkAsVisible(_multiPaymentId.ToString());
                }

                //отмечаем платеж как выполненый                
                if (_paymentId > 0)
                {
                    await feedContentProvider.FeedMarkAsVible(FeedType.Payment, _paymentId.ToString());
                }

                //Обновляем колокольчик
                await ClearPaymentCache();
                
                // Informers and feed are flagged after the cache is cleared, so a reload finds no
                // stale cached requests.
                UpdateInformersDate();
                Settings.NeedFeedUpdate = true;

                // Bill ids from the request go into SessionPaidDebtUins; a single item takes
                // precedence over the item list, and a result from Init with no request adds
                // nothing.
                if (_createPaymentRequest != null)
                {
                    if (_createPaymentRequest.PaymentOrderItem != null)
                    {
                        Settings.SessionPaidDebtUins.Add(_createPaymentRequest.PaymentOrderItem.BillId.ToString());

                    }
                    else if (_createPaymentRequest.PaymentOrderItems != null)
                    {
                        foreach (var item in _createPaymentRequest.PaymentOrderItems.PaymentOrderItems)
                        {
                            Settings.SessionPaidDebtUins.Add(item.BillId.ToString());
                        }
                    }
                }

                HideIndicator();
                Settings.FeedFilter = FeedType.Payment;

                // Opens the feed section filtered to payments, with FeedFilter also set just
                // above.
                ChangePresentation(new OpenMenuItemHint()
                {
                    Section = ViewModels.Common.Section.Feed,
                    Params = new Dictionary<string, string>{
                            { "current_filter", FeedType.Payment.ToString() },
                            { "id",  2.ToString() }
                        }
                });
            }
            else if (url.Contains("idp/AuthnEngine")) //url карты 
            {
                Close(this);
            }
        }

        /// <summary>
        /// Собирает URL для открытия в окне браузера устройства
        /// </summary>
        /// <param name="result">Результат вызова метода createPayment</param>
        void CreateUrl(PaymentResult result)
        {
            // Without an address a blocking error is shown; Url stays unset and DataLoaded is not
            // called.
            if (result == null || string.IsNullOrWhiteSpace(result.Url))
            {
                ShowBlockingPopup(new global::SolnoLor.Entities.Error
                {
                    Title = StringResources.ApiError
                });
                return;
            }

            var uriBuilder = new UriBuilder(result.Url);

            if (result.Attributes != null &&
                    result.Attributes.Attributes != null &&
                    result.Attributes.Attributes.Any())
            {
                var newAttributes = new Dictionary<string, string>();

                // Names and values are rewritten in place on the result's attribute objects, and
                // the query and return prefix are built from these rewritten values.
                foreach (var attr in result.Attributes.Attributes)
                {
                    if (attr.Name.HasValue())
                    {
                        // Unescaping before EscapeUriString keeps an already escaped name from
                        // being escaped twice: a%20b becomes "a b" and then a%20b again.
                        attr.Name = Uri.UnescapeDataString(attr.Name);
                        attr.Name = Uri.EscapeUriString(attr.Name);
                    }

                    if (attr.Value.HasValue())
                    {
                        attr.Value = Uri.EscapeDataString(attr.Value);
                    }

                    // A repeated name keeps the last value, and a nameless attribute is left
                    // out of the query.
                    if (attr.Name != null)
                    {
                        newAttributes[attr.Name] = attr.Value;
                    }

                    //Сохраняем адрес для перенаправления
                    if (!attr.Name.HasValue() || attr.Name.ToLowerInvariant() != URL_RETURN_ATTR.ToLowerInvariant())
                    {
                        continue;
                    }

                    if (attr.Value.Contains("payments"))
                    {
                        int substringIndex = attr.Value.IndexOf("payments", StringComparison.OrdinalIgnoreCase) + "payments".Length;
                        var urlText = attr.Value.Substring(0, substringIndex);
                        _redirectUrlDecoded = Uri.UnescapeDataString(Uri.UnescapeDataString(urlText));
                    }
                    else if (attr.Value.Contains("payment"))
                    {
                        int substringIndex = attr.Value.IndexOf("payment", StringComparison.OrdinalIgnoreCase) + "payment".Length;
                        var urlText = attr.Value.Substring(0, substringIndex);
                        _redirectUrlDecoded = Uri.UnescapeDataString(Uri.UnescapeDataString(urlText));
                    }
                    else
                    {
                        // An empty prefix makes ShouldLoadNextUrl allow every address and ParseUrl
                        // skip completion.
                        _redirectUrlDecoded = String.Empty;
                    }
                }

                // Pairs are joined as name=value with &, replacing any query already in
                // result.Url.
                uriBuilder.Query = string.Join("&", newAttributes.Select(x => string.Format("{0}={1}", x.Key, x.Value)));
            }

            // Setting Url raises the change notification the view uses to load the page.
            Url = uriBuilder.ToString();
            DataLoaded();
        }

        /// <summary>
        /// Marks the informers' data as stale so they reload after a payment.
        /// </summary>
        protected virtual void UpdateInformersDate()
        {
            Mvx.Resolve<InformersContainer>().SetNeedForceUpdate();
        }

        /// <summary>
        /// Runs the completion steps of ParseUrl except event reporting, feed marking and recording
        /// paid bills.
        /// </summary>
        async void FakeSuccessfullPayment()
        {            
            await ClearPaymentCache();

            UpdateInformersDate();
            Settings.NeedFeedUpdate = true;
            Settings.FeedFilter = FeedType.Payment;

            ChangePresentation(new OpenMenuItemHint()
            {
                Section = ViewModels.Common.Section.Feed,
                Params = new Dictionary<string, string>{
                        { "current_filter", FeedType.Payment.ToString() },
                        { "id",  2.ToString() }
                    }
            });
        }

        /// <summary>
        /// Deletes cached request records whose Mnemonic is 60 one at a time; any exception is only
        /// traced, so the completion flow goes on even if clearing fails, possibly after some
        /// records were already removed.
        /// </summary>
        async Task ClearPaymentCache()
        {
            try
            {
                IBaseEntityRepository<CacheRequestRecord> repository = Mvx.Resolve<IBaseEntityRepository<CacheRequestRecord>>();
                var requests = await repository.SelectEntitiesByExpAsync(x => x.Mnemonic == 60);

                foreach (var request in requests)
                {
                    await repository.DeleteEntityAsync(request);
                }
            }
            catch (Exception)
            {
                Mvx.Trace("Error while trying to clear feed cache");
            }
        }
    }
}
