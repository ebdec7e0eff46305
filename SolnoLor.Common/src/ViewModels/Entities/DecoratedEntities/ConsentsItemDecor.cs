/*
 * Turns one consent record into display-ready fields for a list row or detail screen, and relays
 * button presses as ConsentEvent notifications carrying the consent Id. The item constructor
 * copies and formats everything once in SetProperty, so later changes to Item are not reflected in
 * the copied fields. Timestamps are seconds since 1970 and expiry periods are minutes; status "W"
 * marks a pending request and "D" marks it archived. The two time-action strings are picked by an
 * ordered chain of checks fed by the private helper properties.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Profile;
using SolnoLor.Utilities.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class ConsentsItemDecor
    {
        private MvxCommand _acceptConsentCommand;
        private MvxCommand _denyConsentCommand;
        private MvxCommand _openConsentCommand;

        private IConsentsContentProvider _consentsContentProvider;
        /// <summary>
        /// Expiry periods of 1 to 180 minutes inclusive count as one-time consents.
        /// </summary>
        private const int CONSENTS_MARKER_LIFE_IN_MINUTES = 180;

        public event EventHandler<ConsentsEventArgs> ConsentEvent;

        public string OrgShortName { get; set; }
        public string OrgAddress { get; set; }
        public string Name { get; set; }
        public long Id { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedOn { get; set; }
        public string CreatedOnHr { get; set; }
        public string ExpOn { get; set; }
        public List<ActionsElement> RequestedData { get; set; }
        public List<ActionsElement> PurposesData { get; set; }
        public bool IsRequest { get; set; }
        public bool IsArchive { get; set; }
        public bool IsEditNotAllow { get; set; }
        public bool ButtonsVisibility { get; set; }
        public string Sysname { get; set; }
        public ConsentsActiveAndRevokeList Item { get; set; }
        public List<ActionsElement> AllowedActions { get; set; }
        public string TimeAction { get; set; }
        public string TimeActionDetails { get; set; }
        public string IssuedOn { get; set; }
        public bool IsFirst { get; set; }
        public string ResponsibleObject { get; set; }

        /// <summary>
        /// Leaves Item null; the private helpers and MakeScope read Item, so only the item
        /// constructor yields a usable instance.
        /// </summary>
        public ConsentsItemDecor() { }

        public ConsentsItemDecor(ConsentsActiveAndRevokeList item)
        {
            Item = item;
            SetProperty(Item);
        }

        private void SetProperty(ConsentsActiveAndRevokeList item)
        {
            AllowedActions = item.Actions.Elements;
            OrgShortName = item.OrgShortName;
            OrgAddress = item.OrgAddress;
            Name = item.Name;
            Sysname = item.Sysname;
            Id = item.Id;
            // A zero timestamp means no date and becomes an empty string, which IsDateEmpty later
            // checks for UpdatedOn and ExpOn.
            CreatedOn = item.CreatedOn != 0 ? ToDateTime(item.CreatedOn).ToString("dd.MM.yyyy") : string.Empty;
            UpdatedOn = item.UpdatedOn != 0 ? ToDateTime(item.UpdatedOn).ToString("dd.MM.yyyy") : string.Empty;
            ExpOn = item.ExpiredOn != 0 ? ToDateTime(item.ExpiredOn).ToString("dd.MM.yyyy") : string.Empty;
            CreatedOnHr = CreatedOn.HasValue() ? ToDateTime(item.CreatedOn).ToString("HH:mm dd.MM.yyyy") : string.Empty;
            IsRequest = item.Status == "W";
            // Archived either by status "D" or because a non-zero expiry moment has passed,
            // compared against the current UTC time.
            IsArchive = item.Status == "D" || (item.ExpiredOn != 0 && DateTime.UtcNow > ToDateTime(item.ExpiredOn));
            // True when every scope is required; an empty scope list also gives true, since All
            // holds on no elements.
            IsEditNotAllow = item.Scopes.Elements.All(x => x.Required);
            RequestedData = item.Scopes.Elements;
            PurposesData = item.Purposes.Elements;
            ButtonsVisibility = IsRequest && !IsArchive;
            ResponsibleObject = item.ResponsibleObject;
            IssuedOn = item.IssuedOn != 0 ? ToDateTime(item.IssuedOn).ToString("dd.MM.yyyy") : string.Empty;
            // Order matters. A one-time consent wins first. Next, a pending request with an expiry
            // shows the waiting text. Next, a missing update or expiry date gives an empty string.
            // Otherwise the archive or active text is filled with the issue date and either the
            // update date (status "D") or the expiry date. Example: status "W" with Expire 43200
            // minutes gives the waiting prefix followed by the period text for 30 days, one month.
            TimeAction = IsOnceTimeConsents
                ? StringResources.ConsentsOnceTimeGranted
                : IsRequest && HasExpire
                    ? ConsentsTimeActionWaiting
                    : IsDateEmpty
                        ? string.Empty
                        : IsArchive
                            ? string.Format(StringResources.ConsentsTimeActionArchive, IssuedOn, item.Status == "D" ? UpdatedOn : ExpOn)
                            : string.Format(StringResources.ConsentsTimeActionActive, IssuedOn, item.Status == "D" ? UpdatedOn : ExpOn);
            // Same chain as TimeAction with one extra step: a pending request without expiry shows
            // the unlimited-period text instead of falling through to the date checks.
            TimeActionDetails = IsOnceTimeConsents
                ? StringResources.ConsentsOnceTimeGranted
                : IsRequest && HasExpire
                    ? ConsentsTimeActionWaiting
                    : IsRequest && !HasExpire
                        ? StringResources.ConsentsUnlimitedTimePeriodText
                        : IsDateEmpty
                            ? string.Empty
                            : IsArchive
                                ? string.Format(StringResources.ConsentsTimeActionArchive, IssuedOn, item.Status == "D" ? UpdatedOn : ExpOn)
                                : string.Format(StringResources.ConsentsTimeActionActive, IssuedOn, item.Status == "D" ? UpdatedOn : ExpOn);
            _consentsContentProvider = Mvx.Resolve<IConsentsContentProvider>();
        }

        private bool IsOnceTimeConsents
        {
            // Equivalent to 0 < Expire <= 180.
            get { return Item.Expire > 0 && !(Item.Expire > CONSENTS_MARKER_LIFE_IN_MINUTES); }
        }

        private string ConsentsTimeActionWaiting
        {
            get { return $"{StringResources.ConsentsTimeActionPrefix} {PeriodToYearMonthDay(Item.Expire)}"; }
        }

        private bool HasExpire // если expirationPeriod = 0 значит бессрочно предоставленное согласие
        {
            get { return Item.Expire != 0; }
        }

        /// <summary>
        /// True when either the update or expiry timestamp was zero, so both time-action texts fall
        /// back to an empty string rather than formatting a date range.
        /// </summary>
        private bool IsDateEmpty
        {
            get { return UpdatedOn == string.Empty || ExpOn == string.Empty; }
        }

        /// <summary>
        /// Counts seconds from the start of 1970 with no time zone attached; IsArchive compares the
        /// result directly with DateTime.UtcNow.
        /// </summary>
        private DateTime ToDateTime(long seconds)
        {
            var time = new DateTime(1970, 1, 1);
            return time.AddSeconds(seconds);
        }

        private DateTime ToDateTimeWithPeriod(long seconds, long period)
        {
            var time = new DateTime(1970, 1, 1);
            return time.AddSeconds(seconds).AddMinutes(period);
        }

        public ScopeElements MakeScope()
        {
            // Writes the current RequestedData back into the shared Item before wrapping it, so
            // the scope list passed on reflects any replacement of RequestedData since
            // construction.
            Item.Scopes.Elements = RequestedData;
            return new ScopeElements(Item);
        }

        /// <summary>
        /// Splits a minute count into years of 365 days, months of 30 days and leftover days,
        /// appending each non-zero part with a leading space and a declined noun form. Example:
        /// 600000 minutes is 416 days, giving 1 year, (416-365)/30 = 1 month and 416-365-30 = 21
        /// days. Anything under one day, such as 500 minutes, leaves all parts zero and returns "1
        /// день".
        /// </summary>
        public string PeriodToYearMonthDay(long periodInMinutes)
        {
            string restultString = string.Empty;

            int differeceUntill1Minute = 1*24*60;

            long days = periodInMinutes/60/24;

            long months = days/30;

            long years = days/365;
            months = (days - (365*years))/30;
            days = days - 365*years - months*30;

            if (years > 0)
            {
                restultString = $" {years.ToString()} {TextHelper.GetDeclension((int) years, "год", "года", "лет")}";
            }

            if (months > 0)
            {
                restultString += $" {months.ToString()} {TextHelper.GetDeclension((int)months, "месяц", "месяца", "месяцев")}";
            }

            if (days > 0)
            {
                restultString += $" {days.ToString()} {TextHelper.GetDeclension((int)days, "день", "дня", "дней")}";
            }

            if (!restultString.HasValue())
            {
                if (periodInMinutes >= differeceUntill1Minute)
                    return string.Empty;

                return "1 день";
            }

            return restultString;
        }

        public ICommand AcceptConsentCommand
        {
            get
            {
                // Each command is created on first read and reused after that.
                _acceptConsentCommand = _acceptConsentCommand ?? new MvxCommand(DoAcceptConsentCommand);

                return _acceptConsentCommand;
            }
        }

        public ICommand DenyConsentCommand
        {
            get
            {
                _denyConsentCommand = _denyConsentCommand ?? new MvxCommand(DoDenyConsentCommand);

                return _denyConsentCommand;
            }
        }

        public ICommand OpenConsentsDetailsCommand
        {
            get
            {
                _openConsentCommand = _openConsentCommand ?? new MvxCommand(DoOpenConsentsDetailsCommand);

                return _openConsentCommand;
            }
        }

        /// <summary>
        /// The three commands differ only in the state they report: None for opening details,
        /// Accept and Reject for the buttons. With no subscriber the null-conditional raise does
        /// nothing.
        /// </summary>
        private void DoOpenConsentsDetailsCommand()
        {
            ConsentEvent?.Invoke(this, new ConsentsEventArgs(ConsentsState.None, Id));
        }

        private void DoAcceptConsentCommand()
        {
            ConsentEvent?.Invoke(this, new ConsentsEventArgs(ConsentsState.Accept, Id));
        }

        private void DoDenyConsentCommand()
        {
            ConsentEvent?.Invoke(this, new ConsentsEventArgs(ConsentsState.Reject, Id));
        }
    }

    /// <summary>
    /// Immutable pair of the chosen state and the consent Id passed with ConsentEvent; it does not
    /// derive from EventArgs.
    /// </summary>
    public class ConsentsEventArgs
    {
        private readonly ConsentsState _state;
        private readonly long _id;

        public ConsentsEventArgs(ConsentsState state, long id)
        {
            _state = state;
            _id = id;
        }

        public ConsentsState State
        {

            get { return _state; }
        }

        public long Id
        {
            get { return _id; }
        }
    }
}
