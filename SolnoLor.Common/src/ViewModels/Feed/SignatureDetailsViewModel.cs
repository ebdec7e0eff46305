/*
 * Shows the verification result of a signature from one of two sources. Init stores the source,
 * numeric id and link, and Activated, which must come after it, picks the matching content
 * provider and fills the bindable text properties from its response. StatusText,
 * StatusTextDescription, IsStatusDescription and IsContentVisile have no fields of their own and
 * are computed from VerificationStatus on each read, so that setter announces all of them. Both
 * loaders clear IsDataLoaded before the request and call DataLoaded afterwards, whether they
 * filled the properties or handed a failed response to CheckServiceResponse. Subject and Issuer
 * are reduced from comma-separated key=value lists to just their values.
 */
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orders;
using System;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Feed
{
    public class SignatureDetailsViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Decides which provider Activated asks; set only by Init.
        /// </summary>
        private SignatureSource _source;
        private SignStatus _verificationStatus;
        private string _issuer;
        private string _subject;
        private string _signStatusText;
        private string _serial;
        private string _signPeriod;
        private string _verificationDate;

        private string _signSertificateStatus;
        /// <summary>
        /// Sent only on the order path; the Geps request uses _id alone.
        /// </summary>
        private string _link;
        /// <summary>
        /// Holds the int id given to Init, widened to long.
        /// </summary>
        private long _id;

        public override string PageTitle
        {
            get { return StringResources.OrderSignDetails_PageTitle; }
        }

        /// <summary>
        /// Maps each status to a headline; any status not listed falls to the in-progress text.
        /// </summary>
        public string StatusText
        {
            get
            {
                switch (VerificationStatus)
                {
                    case SignStatus.Ok: return StringResources.OrderDetailsSignDocuments_StatusOk;
                    case SignStatus.SignedRequestJunkFormat:
                    case SignStatus.CSPError:
                    case SignStatus.CertsNotFindInFederalBroke:
                    case SignStatus.CertsNotFoundInFile:
                    case SignStatus.ExceededMaximumSize:
                    case SignStatus.InvalidCountFiles:
                    case SignStatus.InvalidFaceCert:
                    case SignStatus.InvalidHashFile:
                    case SignStatus.InvalidJunkFormat:
                    case SignStatus.InvalidRequestCertFormat:
                    case SignStatus.InvalidSignatureValue:
                    case SignStatus.UnknownError:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;
                    // HasArrestCert counts as not valid here, but StatusTextDescription and
                    // IsStatusDescription treat it as failed.
                    case SignStatus.NotTrusted:
                    case SignStatus.RevocationOrSuspended:
                    case SignStatus.SignPeriod:
                    case SignStatus.SignTypingPeriod:
                    case SignStatus.CertPeriod:
                    case SignStatus.ArrestPeriod:
                    case SignStatus.HasArrestCert:
                        return StringResources.OrderDetailsSignDocuments_StatusNotValid;
                    default: return StringResources.OrderDetailsSignDocuments_StatusInProgress;
                }
            }
        }

        /// <summary>
        /// Failed statuses and HasArrestCert get the failure explanation, Ok and the other
        /// not-valid statuses get an empty string, and any unlisted status gets the in-progress
        /// explanation, even though IsStatusDescription is false for those.
        /// </summary>
        public string StatusTextDescription
        {
            get
            {
                switch (VerificationStatus)
                {
                    case SignStatus.SignedRequestJunkFormat:
                    case SignStatus.CSPError:
                    case SignStatus.CertsNotFindInFederalBroke:
                    case SignStatus.CertsNotFoundInFile:
                    case SignStatus.ExceededMaximumSize:
                    case SignStatus.InvalidCountFiles:
                    case SignStatus.InvalidFaceCert:
                    case SignStatus.InvalidHashFile:
                    case SignStatus.InvalidJunkFormat:
                    case SignStatus.InvalidRequestCertFormat:
                    case SignStatus.InvalidSignatureValue:
                    case SignStatus.UnknownError:
                    case SignStatus.HasArrestCert:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;

                    case SignStatus.Ok:
                    case SignStatus.NotTrusted:
                    case SignStatus.RevocationOrSuspended:
                    case SignStatus.SignPeriod:
                    case SignStatus.SignTypingPeriod:
                    case SignStatus.CertPeriod:
                    case SignStatus.ArrestPeriod:
                        return string.Empty;
                    default: return StringResources.OrderDetailsSignDocuments_StatusDescriptionInProgress;
                }
            }
        }

        public SignStatus VerificationStatus
        {
            get { return _verificationStatus; }
            set
            {
                _verificationStatus = value;
                // The derived properties below have no backing field, so each must be announced
                // here or bound views keep showing the old status; a new derived property needs
                // its own line.
                RaisePropertyChanged(() => VerificationStatus);
                RaisePropertyChanged(() => IsStatusDescription);
                RaisePropertyChanged(() => StatusTextDescription);
                RaisePropertyChanged(() => StatusText);
                RaisePropertyChanged(() => IsContentVisile);
            }
        }

        /// <summary>
        /// HasArrestCert shows the explanation block together with the failed statuses.
        /// </summary>
        public bool IsStatusDescription
        {
            get
            {
                switch (VerificationStatus)
                {
                    case SignStatus.SignedRequestJunkFormat:
                    case SignStatus.CSPError:
                    case SignStatus.CertsNotFindInFederalBroke:
                    case SignStatus.CertsNotFoundInFile:
                    case SignStatus.ExceededMaximumSize:
                    case SignStatus.InvalidCountFiles:
                    case SignStatus.InvalidFaceCert:
                    case SignStatus.InvalidHashFile:
                    case SignStatus.InvalidJunkFormat:
                    case SignStatus.InvalidRequestCertFormat:
                    case SignStatus.InvalidSignatureValue:
                    case SignStatus.UnknownError:
                    case SignStatus.HasArrestCert:
                        return true;
                    default: return false;
                }
            }
        }

        /// <summary>
        /// Hides the main content for the not-valid group, HasArrestCert included, while Ok, failed
        /// and unlisted statuses keep it visible; HasArrestCert is thus the one status with the
        /// description shown and the content hidden.
        /// </summary>
        public bool IsContentVisile
        {
            get
            {
                switch (VerificationStatus)
                {
                    case SignStatus.NotTrusted:
                    case SignStatus.RevocationOrSuspended:
                    case SignStatus.SignPeriod:
                    case SignStatus.SignTypingPeriod:
                    case SignStatus.CertPeriod:
                    case SignStatus.ArrestPeriod:
                    case SignStatus.HasArrestCert:
                        return false;
                    default: return true;
                }
            }
        }

        public string SignSertificateStatus
        {
            get { return _signSertificateStatus; }
            set
            {
                _signSertificateStatus = value;
                RaisePropertyChanged(() => SignSertificateStatus);
            }
        }

        public string Issuer
        {
            get { return _issuer; }
            set
            {
                _issuer = value;
                RaisePropertyChanged(() => Issuer);
            }
        }

        public string Subject
        {
            get { return _subject; }
            set
            {
                _subject = value;
                RaisePropertyChanged(() => Subject);
            }
        }

        public string SignStatusText
        {
            get { return _signStatusText; }
            set
            {
                _signStatusText = value;
                RaisePropertyChanged(() => SignStatusText);
            }
        }

        public string SerialNumber
        {
            get { return _serial; }
            set
            {
                _serial = value;
                RaisePropertyChanged(() => SerialNumber);
            }
        }

        public string SignPeriod
        {
            get { return _signPeriod; }
            set
            {
                _signPeriod = value;
                RaisePropertyChanged(() => SignPeriod);
            }
        }

        public string VerificationDate
        {
            get { return _verificationDate; }
            set
            {
                _verificationDate = value;
                RaisePropertyChanged(() => VerificationDate);
            }
        }

        /// <summary>
        /// Must run before Activated, which reads these three fields; calling it again retargets
        /// the next load.
        /// </summary>
        public void Init(SignatureSource source, int id, string link)
        {
            _source = source;
            _id = id;
            _link = link;
        }

        /// <summary>
        /// Every activation reports the event and starts a fresh load; a source other than Order or
        /// Geps loads nothing and leaves IsDataLoaded untouched.
        /// </summary>
        public override void Activated()
        {
            base.Activated();
            ReportMetricaEvent(MetrikaEvents.SignatureDetailsViewModelActivated);

            switch (_source)
            {
                case SignatureSource.Order:
                    LoadSignOrderDoc();
                    break;
                case SignatureSource.Geps:
                    LoadGepsFileSignature();
                    break;
            }
        }

        /// <summary>
        /// Runs without being awaited: Activated returns at once and the properties are set later,
        /// when the request completes.
        /// </summary>
        private async void LoadSignOrderDoc()
        {
            // Cleared before the request so views show loading until DataLoaded runs at the end of
            // both the success and the failure branch.
            IsDataLoaded = false;
            var svcs = await Mvx.Resolve<IOrderContentProvider>().GetSignDocuments(_id, _link);

            if (svcs?.Data != null)
            {
                // Written whenever data is present, as day.month.year with 24-hour time and
                // seconds.
                VerificationDate = $"{svcs.Data.ReportDate:dd.MM.yyyy HH:mm:ss}";
                // These strings are only replaced when non-null, so a null in a later response
                // leaves the earlier value on screen.
                if (svcs.Data?.ResultText != null)
                    SignStatusText = svcs.Data.ResultText;

                // Its setter refreshes all four derived properties.
                VerificationStatus = svcs.Data.SignStatus;
                if (svcs.Data?.CertStatus != null)
                    SignSertificateStatus = svcs.Data.CertStatus;

                if (svcs.Data.Data?.Serial != null)
                    SerialNumber = svcs.Data.Data.Serial;

                // Both ends of the validity period are needed; if either is missing the period is
                // cleared rather than half filled.
                if (svcs.Data.Data?.NotBefore != null && svcs.Data.Data?.NotAfter != null)
                    SignPeriod = $"с {svcs.Data.Data?.NotBefore:dd.MM.yyyy} по {svcs.Data.Data?.NotAfter:dd.MM.yyyy}";
                else
                    SignPeriod = string.Empty;

                // Example: "CN=Test, O=Org" splits on commas into "CN=Test" and " O=Org"; each
                // part is trimmed and split on '=' and the second piece is kept, giving "Test,
                // Org".
                if (svcs.Data?.Data?.Subject?.HasValue() == true)
                    Subject = string.Join(", ", svcs.Data.Data.Subject.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select((string x) =>
                    {
                        if (x.HasValue())
                        {
                            var parts = x.Trim().Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                            // A segment without '=' stays whole, and with several '=' signs only
                            // the text between the first and second is kept, so "a=b=c" becomes
                            // "b".
                            return parts.Length > 1 ? parts[1] : parts[0];
                        }

                        // A segment that HasValue rejects still yields an empty element, which the
                        // join keeps between separators.
                        return string.Empty;
                    }));

                // Same reduction as Subject, applied to the issuer string.
                if (svcs.Data?.Data?.Issuer.HasValue() == true)
                    Issuer = string.Join(", ", svcs.Data.Data.Issuer.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select((string x) =>
                    {
                        if (x.HasValue())
                        {
                            var parts = x.Trim().Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                            return parts.Length > 1 ? parts[1] : parts[0];
                        }

                        return string.Empty;
                    }));
            }
            else
            {
                // With no data, the response, Activated as the entry point that starts this load,
                // and a fixed message go to CheckServiceResponse; no property changes, so earlier
                // values remain.
                CheckServiceResponse(svcs, Activated, "Информация о подписи временно недоступна");
            }

            DataLoaded();
        }

        /// <summary>
        /// Same flow as LoadSignOrderDoc against the Geps provider, which needs only _id; the
        /// guards differ as noted below.
        /// </summary>
        private async void LoadGepsFileSignature()
        {
            IsDataLoaded = false;
            var gepsSignature = await Mvx.Resolve<IGepsContentProvider>().GetSignatureDetails(_id);

            if (gepsSignature?.Data != null)
            {
                // Unlike the order path, the date is only written when ReportDate is non-null.
                if (gepsSignature.Data.ReportDate != null)
                    VerificationDate = $"{gepsSignature.Data.ReportDate:dd.MM.yyyy HH:mm:ss}";

                if (gepsSignature.Data?.ResultText != null)
                    SignStatusText = gepsSignature.Data.ResultText;

                VerificationStatus = gepsSignature.Data.SignStatus;
                if (gepsSignature.Data?.CertStatus != null)
                    SignSertificateStatus = gepsSignature.Data.CertStatus;

                if (gepsSignature.Data.Data?.Serial != null)
                    SerialNumber = gepsSignature.Data.Data.Serial;

                // When the certificate block is absent, SignPeriod keeps its value, whereas the
                // order path clears it.
                if (gepsSignature.Data.Data != null)
                {
                    if (gepsSignature.Data.Data.NotBefore != null && gepsSignature.Data.Data.NotAfter != null)
                        SignPeriod = $"с {gepsSignature.Data.Data.NotBefore:dd.MM.yyyy} по {gepsSignature.Data.Data.NotAfter:dd.MM.yyyy}";
                    else
                        SignPeriod = string.Empty;
                }

                // Subject and Issuer use the same comma and '=' reduction as in LoadSignOrderDoc.
                if (gepsSignature.Data?.Data?.Subject?.HasValue() == true)
                    Subject = string.Join(", ", gepsSignature.Data.Data.Subject.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select((string x) =>
                    {
                        if (x.HasValue())
                        {
                            var parts = x.Trim().Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                            return parts.Length > 1 ? parts[1] : parts[0];
                        }

                        return string.Empty;
                    }));

                if (gepsSignature.Data?.Data?.Issuer.HasValue() == true)
                    Issuer = string.Join(", ", gepsSignature.Data.Data.Issuer.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select((string x) =>
                    {
                        if (x.HasValue())
                        {
                            var parts = x.Trim().Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                            return parts.Length > 1 ? parts[1] : parts[0];
                        }

                        return string.Empty;
                    }));
            }
            else
            {
                // Failure is handled as on the order path, so a reload again goes through
                // Activated and the _source switch.
                CheckServiceResponse(gepsSignature, Activated, "Информация о подписи временно недоступна");
            }

            DataLoaded();
        }
    }
}
