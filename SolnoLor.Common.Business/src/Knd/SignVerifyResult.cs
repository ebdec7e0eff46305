/*
 * Turns a signature verification response into display data: the response status is collapsed into
 * four SignVerifyStatus values, which choose a heading, an optional subheading and a list of label
 * and value pairs. The constructor sets Status first, because both InitHead and InitInfoArray
 * branch on it. Static helpers reformat provider dates from year-first to day-first form and join
 * validity bounds into one interval string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SolnoLor.Entities.KND;



namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class SignVerifyResult
    {
        public string Head { get; private set; }
        public string SubHead { get; private set; }

        /// <summary>
        /// The initial empty list is replaced by InitInfoArray during construction.
        /// </summary>
        public List<Tuple<string, string>> InfoItems { get; private set; } = new List<Tuple<string, string>>();

        /// <summary>
        /// Get-only, so it is fixed by the constructor.
        /// </summary>
        public SignVerifyStatus Status { get; }

        public SignVerifyResult(SignVerifyResponse response)
        {
            // Status must be set before the two Init calls, which read it.
            Status = ConvertVerifyResponseStatus(response.Status);
            InitHead();
            InitInfoArray(response.ResultText, response.ReportDate, response.SignData);
        }

        /// <summary>
        /// SubHead is null for Confirmed and Error; Head and SubHead come from the business string
        /// resources.
        /// </summary>
        private void InitHead()
        {
            switch (Status)
            {
                case SignVerifyStatus.Confirmed:
                    Head = StringResources_Business.SignVerify_head_confirmed;
                    SubHead = null;
                    break;
                case SignVerifyStatus.NotConfirmed:
                    Head = StringResources_Business.SignVerify_head_not_confirmed;
                    SubHead = StringResources_Business.SignVerify_subhead_not_confirmed;
                    break;
                case SignVerifyStatus.Running:
                    Head = StringResources_Business.SignVerify_head_running;
                    SubHead = StringResources_Business.SignVerify_subhead_running;
                    break;
                case SignVerifyStatus.Error:
                    Head = StringResources_Business.SignVerify_head_error;
                    SubHead = null;
                    break;
            }
        }

        /// <summary>
        /// Error and Running leave the list empty. Otherwise rows come in a fixed order: report
        /// date, verified status, certificate status text, then owner, issuer and serial when
        /// present, then the validity interval when either bound is non-blank.
        /// </summary>
        private void InitInfoArray(string resultText, string reportDate, SignData signData)
        {
            InfoItems = new List<Tuple<string, string>>();
            if (Status == SignVerifyStatus.Error || Status == SignVerifyStatus.Running)
                return;
            InfoItems.Add(new Tuple<string, string>(StringResources_Business.SignVerify_date, reformatDateLong(reportDate)));
            if (Status == SignVerifyStatus.Confirmed)
            {
                InfoItems.Add(new Tuple<string, string>(StringResources_Business.SignVerify_status, StringResources_Business.SignVerify_confirmed));
            }
            else
            {
                InfoItems.Add(new Tuple<string, string>(StringResources_Business.SignVerify_status, StringResources_Business.SignVerify_not_confirmed));

            }
            InfoItems.Add(new Tuple<string, string>(StringResources_Business.SignVerify_cert_status, resultText));
            if (signData != null)
            {
                var subject = signData.Subject;
                var issuer = signData.Issuer;
                var serial = signData.Serial;

                if (subject != null)
                    InfoItems.Add(new Tuple<string, string>(StringResources_Business.SignVerify_cert_owner, subject));

                if (issuer != null)
                    InfoItems.Add(new Tuple<string, string>(StringResources_Business.SignVerify_cert_publisher, issuer));
                if (serial != null)
                    InfoItems.Add(new Tuple<string, string>(StringResources_Business.SignVerify_serial_number, serial));

                // Bounds that fail to parse are passed on unchanged by reformatDateShort, and null
                // bounds stay null, which GetIntervalString skips.
                var interval = GetIntervalString(reformatDateShort(signData.NotBefore), 
                                                 reformatDateShort(signData.NotAfter));
                if (!string.IsNullOrEmpty(interval))
                    InfoItems.Add(new Tuple<string, string>(StringResources_Business.SignVerify_cert_valid, interval));
            }
        }

        /// <summary>
        /// Parses date exactly in inputFormat with the ru-RU culture and formats it with
        /// outputFormat; any exception, including one from a null or malformed date, returns the
        /// input unchanged.
        /// </summary>
        public static string reformatDate(string date, string inputFormat, string outputFormat)
        {
            try
            {
                var onlyDateSignDateTime =
                    DateTime.ParseExact(date,
                                        inputFormat,
                                        new CultureInfo("ru-Ru"));
                return onlyDateSignDateTime.ToString(outputFormat, new CultureInfo("ru-Ru"));
            }
            catch (Exception) { return date; }
        }

        /// <summary>
        /// Turns a year.month.day date into day.month.year; text in another layout is returned as
        /// given.
        /// </summary>
        public static string reformatDateShort(string date)
        {
            return reformatDate(date, "yyyy.MM.dd", "dd.MM.yyyy");
        }

        /// <summary>
        /// Like reformatDateShort, but keeps the 24-hour time with seconds.
        /// </summary>
        public static string reformatDateLong(string date)
        {
            return reformatDate(date, "yyyy.MM.dd HH:mm:ss", "dd.MM.yyyy HH:mm:ss");
        }

        /// <summary>
        /// Each non-blank bound is formatted with its resource template, and the parts are joined
        /// with one space; with both blank the result is an empty string.
        /// </summary>
        public static string GetIntervalString(string start, string end)
        {
            var stringOfValid = new List<string>();
            if (!string.IsNullOrWhiteSpace(start))
                stringOfValid.Add(string.Format(StringResources_Business.Interval_start, start));
            if (!string.IsNullOrWhiteSpace(end))
                stringOfValid.Add(string.Format(StringResources_Business.Interval_end, end));
            return string.Join(" ", stringOfValid);
        }

        /// <summary>
        /// Every NotConfirmed variant except NotConfirmedResponseError maps to NotConfirmed;
        /// NotConfirmedResponseError maps to Running, and Unknown, the listed error codes and any
        /// unlisted value map to Error.
        /// </summary>
        public static SignVerifyStatus ConvertVerifyResponseStatus(VerifyResponseStatus status)
        {
            switch (status)
            {
                case VerifyResponseStatus.Confirmed:
                    return SignVerifyStatus.Confirmed;

                case VerifyResponseStatus.NotConfirmed:
                case VerifyResponseStatus.NotConfirmedSignExpired:
                case VerifyResponseStatus.NotConfirmedSignNotActiveYet:
                case VerifyResponseStatus.NotConfirmedSignHashDataError:
                case VerifyResponseStatus.NotConfirmedSignHashDataTaxpayerNumberError:
                case VerifyResponseStatus.NotConfirmedSignHashDataOrganizationNumberError:
                case VerifyResponseStatus.NotConfirmedSignHashDataEmployeeNumberError:
                case VerifyResponseStatus.NotConfirmedSignHashDataDocumentNumberError:
                case VerifyResponseStatus.NotConfirmedSignHashDataChecksumError:
				case VerifyResponseStatus.NotConfirmedSignHashDataTaxpayerNameError:
                case VerifyResponseStatus.NotConfirmedVerifyError:
                    return SignVerifyStatus.NotConfirmed;

                case VerifyResponseStatus.NotConfirmedResponseError:
                    return SignVerifyStatus.Running;

                case VerifyResponseStatus.ProcessingError:
                case VerifyResponseStatus.ErrorPackageDataNotParsed:
                case VerifyResponseStatus.ErrorClientIdNotSpecified:
                case VerifyResponseStatus.ErrorDataNotSigned:
                case VerifyResponseStatus.ErrorEmployeeNotAdded:
                case VerifyResponseStatus.ErrorPackageNotFounded:
                    return SignVerifyStatus.Error;

                case VerifyResponseStatus.Unknown:
                default:
                    return SignVerifyStatus.Error;
            }
        }
    }
}
