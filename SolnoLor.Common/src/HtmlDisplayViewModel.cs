/*
 * Shows a page either as styled HTML built from text or as a URL, titled by the header given to
 * Init. Init fills the fields; the view then reads UseUrl to choose between UrlString (sent with
 * Cookies) and Html, which wraps Text for the current platform. Activation reports the header to
 * metrics itself, because automatic reporting is turned off.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.SAL.Security;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common
{
    public class HtmlDisplayViewModel : BusyCapableViewModel
    {
        private string _text;
        private string _header;
        private string _urlString;
        private string _additionalText;
        private bool _useUrl;
        private readonly ITargetPlatform _platform;

        public HtmlDisplayViewModel(ITargetPlatform platform)
        {
            _platform = platform;
        }

        public override string PageTitle
        {
            get { return _header; }
        }

        public void SetPageTitle(string pageTitle)
        {
            _header = pageTitle;
            // PageTitle returns _header, so a null title is stored without raising a change
            // notification.
            if (PageTitle != null)
            {
                RaisePropertyChanged(() => PageTitle);
            }
        }

        /// <summary>
        /// Navigation passes values by matching these parameter names, so a caller that gives only
        /// text and header leaves url and additionalText unset. When url has no value, _useUrl and
        /// _urlString keep what they held, which is false and null on a new instance.
        /// </summary>
        public void Init(string text, string header, string url, string additionalText)
        {
            if (url.HasValue())
            {
                _useUrl = true;
                _urlString = url;
            }
            _text = text;
            _header = header;
            _additionalText = additionalText;
        }

        public bool UseUrl
        {
            get { return _useUrl;}
        }

        public string AdditionalText
        {
            get { return _additionalText; }
        }

        public string UrlString
        {
            get { return _urlString; }
        }

        public string Text
        {
            get { return _text; }
        }

        public string Html
        {
            get
            {
                // Rebuilt from Text on every read, and no change notification is ever raised for
                // it.
                return HtmlHelper.GetStyledHtml(Text, _platform.Platform);
            }
        }

        public Dictionary<string, string> Cookies
        {
            get
            {
                // Built anew on each read, so it carries the session and region values of that
                // moment and resolves the device service again every time.
                return new Dictionary<string, string>
                {
                    {"sp_session", Session.Instance.SessionId},
                    {"JSESSIONID", Session.Instance.JSessionId},
                    {"beta_pass", "1"},
                    {"userSelectedRegion", SolnoLor.Common.Helpers.Settings.RegionEntry.Code},
                    {"usi", Mvx.Resolve<IDeviceService>().AdvertisingId }
                };
            }
        }

        protected override bool AutoReportToMetricaOnActivated
        {
            get
            {
                return false;
            }
        }

        public override void Activated()
        {
            base.Activated();
            // Skipped for a header without a value, so an untitled page reports nothing.
            if (_header.HasValue())
            {
                ReportMetricaEvent(MetrikaEvents.HtmlDisplay, _header, "parameter");
            }
        }
    }
}
