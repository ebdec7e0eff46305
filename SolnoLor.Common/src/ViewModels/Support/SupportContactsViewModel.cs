/*
 * Backs the support contacts screen. Each bound command is created lazily on first read and cached
 * in its field, so the view gets the same instance every time. CallCommand dials the given number
 * through the phone-call task and then classifies it for analytics in ReportCall. SendMailCommand
 * opens an email draft to the given address. OpenUrlCommand opens one fixed web page per UrlToOpen
 * value and reports which one, while FeedSupportCommand sends authorized users to the feed's
 * feedback filter. Calls and opened pages are reported as ContactsOpen events with a single
 * "parameter" entry; feedback navigation and the new-message report tag the Contacts referer
 * instead.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Email;
using MvvmCross.Plugins.PhoneCall;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.Support
{
    public class SupportContactsViewModel : BusyCapableViewModel
    {
        private MvxCommand<string> _callToRussianSupport;
        private MvxCommand<string> _sendMailCommand;
        private MvxCommand<UrlToOpen> _openUrlCommand;
        private MvxCommand _feedSupportCommand;

        public override string PageTitle => StringResources.Support_CommunicationMethod;

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Raising every property after the view loads makes bindings re-read PageTitle and the
            // command properties.
            this.RaiseAllPropertiesChanged();
        }

        public ICommand OpenUrlCommand
        {
            get
            {
                // Null-coalescing assignment builds the command once; later reads return the
                // cached instance.
                _openUrlCommand = _openUrlCommand ?? new MvxCommand<UrlToOpen>(DoOpenUrlCommand);
                return _openUrlCommand;
            }
        }

        public ICommand CallCommand
        {
            get
            {
                // The call is started before ReportCall runs, so the analytics event follows the
                // dial request.
                _callToRussianSupport = _callToRussianSupport ?? new MvxCommand<string>(phone =>
                {
                    Mvx.Resolve<IMvxPhoneCallTask>().MakePhoneCall(StringResources.Support, phone);
                    ReportCall(phone);
                });
                return _callToRussianSupport;
            }
        }

        public ICommand SendMailCommand
        {
            get
            {
                _sendMailCommand = _sendMailCommand ?? new MvxCommand<string>(email =>
                {
                    // Arguments are recipient, empty cc, the support subject, an empty body, and
                    // false for plain-text format; no analytics event is reported for email.
                    Mvx.Resolve<IMvxComposeEmailTask>().ComposeEmail(email, string.Empty, StringResources.Support, string.Empty, false);
                });
                return _sendMailCommand;
            }
        }

        public ICommand FeedSupportCommand
        {
            get
            {
                _feedSupportCommand = _feedSupportCommand ?? new MvxCommand(DoFeedSupportCommand);
                return _feedSupportCommand;
            }
        }

        private void DoFeedSupportCommand()
        {
            // Unauthorized users get no metric and no navigation; the command silently does
            // nothing.
            if (IsUnauthorized)
            {
                return;
            }
            ReportMetricaEvent(MetrikaEvents.Params.EventsWithSupportFilterOpen, new MetricaParameter
            {
                Parameters =
                {{
                MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Contacts}}
            });
            // MvvmCross maps the anonymous object's properties by name onto FeedViewModel's init
            // parameters, requesting the Feed section with the "Feedback" message.
            ShowViewModel<FeedViewModel>(new { section = Section.Feed, message = "Feedback" });
        }

        private void DoOpenUrlCommand(UrlToOpen urlEnum)
        {
            // There is no default case, so a UrlToOpen value not listed here opens nothing and
            // reports nothing.
            switch (urlEnum)
            {
                case UrlToOpen.Facebook:
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("https://facebook.com/state.portal");
                    ReportMetricaEvent(MetrikaEvents.ContactsOpen, new MetricaParameter { Parameters = { { "parameter", MetrikaEvents.ContactsParams.Facebook } } });
                    break;
                case UrlToOpen.Twitter:
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("https://twitter.com/StatePortal");
                    ReportMetricaEvent(MetrikaEvents.ContactsOpen, new MetricaParameter { Parameters = { { "parameter", MetrikaEvents.ContactsParams.Twitter } } });
                    break;
                case UrlToOpen.Vkontakte:
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("https://vk.com/state.portal");
                    ReportMetricaEvent(MetrikaEvents.ContactsOpen, new MetricaParameter { Parameters = { { "parameter", MetrikaEvents.ContactsParams.VK } } });
                    break;
                case UrlToOpen.Pririvan:
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("https://portal.example");
                    ReportMetricaEvent(MetrikaEvents.ContactsOpen, new MetricaParameter { Parameters = { { "parameter", MetrikaEvents.ContactsParams.Epgu } } });
                    break;
                case UrlToOpen.Telegram:
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("https://telegram.me/state_portal_support_bot");
                    ReportMetricaEvent(MetrikaEvents.ContactsOpen, new MetricaParameter { Parameters = { { "parameter", MetrikaEvents.ContactsParams.Telegram } } });
                    break;
                case UrlToOpen.Odnoklassniki:
                    Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage("https://ok.ru/stateportal");
                    ReportMetricaEvent(MetrikaEvents.ContactsOpen, new MetricaParameter { Parameters = { { "parameter", MetrikaEvents.ContactsParams.OK } } });
                    break;
            }
        }

        /// <summary>
        /// Override that tags the new-message screen event with the Contacts referer, so analytics
        /// can tell this entry point apart from others.
        /// </summary>
        protected override void ReportWriteSupportMetrica()
        {
            ReportMetricaEvent(MetrikaEvents.SupportNewMessageScreenOpen, new MetricaParameter
            {
                Parameters =
                {{
                MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Contacts}}
            });
        }

        /// <summary>
        /// Substring checks run in order, so the first match decides: "8 800 115 0000" contains
        /// "115" and reports ShortPhone, and a number containing both "495" and "115" also counts
        /// as ShortPhone. A number with neither substring reports RusPhone. A null phone throws
        /// from Contains after the call has already started.
        /// </summary>
        public void ReportCall(string phone)
        {
            if (phone.Contains("115"))
            {
                ReportMetricaEvent(MetrikaEvents.ContactsOpen, new MetricaParameter { Parameters = { { "parameter", MetrikaEvents.ContactsParams.ShortPhone } } });
            }
            else if (phone.Contains("495"))
            {
                ReportMetricaEvent(MetrikaEvents.ContactsOpen, new MetricaParameter { Parameters = { { "parameter", MetrikaEvents.ContactsParams.ForeignPhone } } });
            }
            else
            {
                ReportMetricaEvent(MetrikaEvents.ContactsOpen, new MetricaParameter { Parameters = { { "parameter", MetrikaEvents.ContactsParams.RusPhone } } });
            }
        }
    }

}
