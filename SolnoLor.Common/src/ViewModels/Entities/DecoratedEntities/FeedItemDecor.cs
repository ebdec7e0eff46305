/*
 * Presents a feed item for display by turning its type, status, snippet data and dates into
 * titles, subtitles, labels and formatted date strings. Most getters switch on FeedType and read
 * the first snippet of Entity.Data, so one item can show different text depending on its type.
 * Setters write back into the wrapped FeedItem and raise change notices, including for dependent
 * properties such as DateFormatted and AndroidFontFamily.
 */
using System;
using System.Globalization;
using System.Linq;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Geps;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class FeedItemDecor : BaseDecoratedEntity<FeedItem>
    {
        public FeedItemDecor(FeedItem feedItem)
            : base(feedItem)
        {
        }

        public string Title
        {
            get
            {
                var result = string.Empty;

                switch (FeedType)
                {
                    case FeedType.SmevMessage:
                        result = string.Empty;
                        // SmevMessage joins Title and FormattedSubtitle with a space, skipping
                        // either when empty; for example "Fine" and "500" give "Fine 500", while
                        // only "Fine" gives "Fine " with a trailing space.
                        if (Entity.Title.HasValue())
                        {
                            result += $"{Entity.Title} ";
                        }
                        if (Entity.FormattedSubtitle.HasValue())
                        {
                            result += $"{Entity.FormattedSubtitle}";
                        }
                        return result;
                    case FeedType.Draft:
                    case FeedType.NextStage:
                    case FeedType.OtherMessage:
                        return $"{Entity.FormattedTitle} {Entity.FormattedSubtitle}";
                    case FeedType.Treatment:
                        // Chat treatments get the channel label in front, so they read as channel,
                        // treatment word, number from SubTitle, then the title.
                        if (Entity.Data?.Channel == "CHAT")
                        {
                            return $"{StringResources.FeedSupport_TreatmentChannel} {StringResources.Treatment} №{Entity.SubTitle} {Entity.FormattedTitle}";
                        }
                        return $"{StringResources.Treatment} №{Entity.SubTitle} {Entity.FormattedTitle}";
                    case FeedType.GepsMessage:
                        return $"{Entity.GepsTitle} {Entity.SubTitle}";
                    case FeedType.Equeue:
                        return $"{Entity.FormattedTitle} {Entity.FormattedSubtitle}";
                    default:
                        return Entity.FormattedTitle;
                }
            }
            set
            {
                // The setter stores the raw title only; for most feed types the getter builds its
                // text from other formatted fields.
                Entity.Title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string SubTitle
        {
            get
            {
                switch (FeedType)
                {
                    case FeedType.Equeue:
                        if (Entity?.Data?.Snippets?.Any() == true)
                        {
                            if (Entity?.Data?.ToDoctor == "Y")
                            {
                                return $"{Entity?.Data?.Snippets?[0].OrgName.ClearHtmlTags2(true)}, {Entity?.Data?.Snippets?[0].Comment.ClearHtmlTags2(true)}";
                            }
                            return $"{Entity?.Data?.Snippets?[0].OrgName.ClearHtmlTags2(true)}, {Entity?.Data?.Snippets?[0].Address.ClearHtmlTags2(true)}, {Entity?.Data?.Snippets?[0].Comment.ClearHtmlTags2(true)}";
                        }
                        break;
                    case FeedType.GepsMessage:
                        // The count is shown only above one ("непрочитанных" is Russian for
                        // unread), so a value of 1 or null falls through to an empty subtitle.
                        if (Entity?.Data?.UnreadThread > 1)
                        {
                            return $"{Entity.Data.UnreadThread} непрочитанных";
                        }
                        break;
                }

                return string.Empty;
            }
            set
            {
                // Entity.SubTitle is also read by Title for treatment and GEPS items and by
                // FormattedSkufId.
                Entity.SubTitle = value;
                RaisePropertyChanged(() => SubTitle);
            }
        }

        public DateTime? Date
        {
            get
            {
                // Non-Equeue items take the first snippet's date string as sent; Equeue items
                // format the snippet's LocalDate into the same "dd.MM.yyyy, HH:mm" pattern so that
                // one parse path serves both.
                var parsedDateStr = FeedType != FeedType.Equeue
                    ? Entity?.Data?.Snippets?.FirstOrDefault()?.Date
                    : Entity?.Data?.Snippets?.FirstOrDefault()?.LocalDate.ToString("dd.MM.yyyy, HH:mm");

                // The two excluded strings match a minimum DateTime in this pattern and in the
                // default US format, so they are treated as no date rather than parsed.
                if (parsedDateStr.HasValue() && parsedDateStr != "01.01.0001, 00:00" && parsedDateStr != "1/1/0001 12:00:00 AM")
                {
                    if (parsedDateStr.Contains("+"))
                    {
                        // Anything from the first "+" on is dropped, so "12.03.2021, 14:05+03:00"
                        // becomes "12.03.2021, 14:05" before the exact parse.
                        parsedDateStr = parsedDateStr.Split(new[] { "+" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    }
                    if (DateTime.TryParseExact(parsedDateStr, "dd.MM.yyyy, HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var result))
                    {
                        return result;
                    }
                }

                // A minimum-date snippet falls back to the snippet's DateFormatted string; a
                // string that fails to parse, or no snippet at all, ends at Entity.Date.
                if (parsedDateStr == "01.01.0001, 00:00" || parsedDateStr == "1/1/0001 12:00:00 AM")
                {
                    var tmpParsedDateStr = Entity?.Data?.Snippets?.FirstOrDefault()?.DateFormatted;
                    if (DateTime.TryParseExact(tmpParsedDateStr, "dd.MM.yyyy, HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var result))
                    {
                        return result;
                    }
                }
                return Entity.Date;
            }
            set
            {
                Entity.Date = value;
                RaisePropertyChanged(() => Date);
                RaisePropertyChanged(() => DateFormatted);
            }
        }

        public DateTime? EqueueDate
        {
            get
            {
                // Formatting LocalDate and parsing it back drops seconds; a missing snippet or
                // minimum date falls back to the general Date logic.
                var parsedDateStr = Entity?.Data?.Snippets?.FirstOrDefault()?.LocalDate.ToString("dd.MM.yyyy, HH:mm");
                if (parsedDateStr.HasValue() && parsedDateStr != "01.01.0001, 00:00" && parsedDateStr != "1/1/0001 12:00:00 AM")
                {
                    if (DateTime.TryParseExact(parsedDateStr, "dd.MM.yyyy, HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var result))
                    {
                        return result;
                    }
                }

                return Date;
            }
            set
            {
                // Like Date's setter, this writes Entity.Date, so both date properties and
                // DateFormatted are notified.
                Entity.Date = value;
                RaisePropertyChanged(() => Date);
                RaisePropertyChanged(() => DateFormatted);
            }
        }

        public string DateFormatted
        {
            get
            {
                if (FeedType == FeedType.Equeue)
                {
                    // Equeue items put the time above the date, for example "14:05\r\n12.03.21",
                    // and yield null when EqueueDate is null.
                    return EqueueDate?.ToString("HH:mm\r\ndd.MM.yy");
                }

                if (Date == null)
                {
                    return string.Empty;
                }
                // When the first snippet has status 50 and an expiry date exists, the expiry time
                // is shown through the before-date format; without an expiry date the checks below
                // still run.
                if (Entity.Data?.Snippets != null && Entity.Data.Snippets.Count != 0
                    && Entity.Data.Snippets.First().StatusId.Equals(50))
                {
                    if (Entity.Data.ImExpireDate != null)
                    {
                        return StringResources.Feed_BeforeDateFormat.F(Entity.Data.ImExpireDate?.ToString("HH:mm\r\ndd.MM.yy"));
                    }
                }
                // Prefers Entity.Date over Date, and uses Date when Entity.Date is null.
                if (FeedType == FeedType.OtherMessage)
                {
                    return (Entity.Date ?? Date).Value.ToString("dd.MM.yy\r\nHH:mm");
                }

                // The third flag is true when the first snippet carries no date string, which is
                // when Date came from the fallbacks rather than from the snippet.
                return TextHelper.CommonGuDateTimeFormat3(Date.Value, true, Entity?.Data?.Snippets?.FirstOrDefault()?.Date == null, true);
            }
        }

        // Форматирование даты для Android не поддерживает перенос строки в подстроке директивы форматирования.
        public string DateFormattedAndroid
        {
            get
            {
                // Only "\r" is removed, so the "\n" break stays; a null DateFormatted stays null.
                return DateFormatted?.Replace("\r", string.Empty);
            }
        }

        public string DateFormatted2
        {
            get
            {
                // This variant reads Entity.Date alone and ignores snippet dates.
                if (Entity.Date == null)
                {
                    return string.Empty;
                }
                if (FeedType == FeedType.OtherMessage)
                {
                    return StringResources.Feed_BeforeDateFormat.F(Entity.Date.Value.ToString("dd.MM.yyyy HH:mm"));
                }

                // Items dated today by the local clock show only the time, such as "14:05"; older
                // ones show the full "dd.MM.yyyy HH:mm".
                if (Entity.Date.Value.Date == DateTime.Now.Date)
                {
                    return Entity.Date.Value.ToString("HH:mm");
                }
                return Entity.Date.Value.ToString("dd.MM.yyyy HH:mm");
            }
        }

        public bool Unread
        {
            get
            {
                // Drafts never show as unread, whatever the stored flag says.
                if (FeedType == FeedType.Draft)
                {
                    return false;
                }
                return Entity.Unread;
            }

            set
            {
                Entity.Unread = value;

                RaisePropertyChanged(() => Unread);
                // AndroidFontFamily is derived from Unread, so its binding must be refreshed too.
                RaisePropertyChanged(() => AndroidFontFamily);
            }
        }

        public bool HasCompactSize
        {
            get
            {
                // SmevMessage is never compact; Equeue and GEPS items are compact only while
                // SubTitle is empty, so the layout follows the subtitle rules above.
                if ((Entity.FeedType == FeedType.Equeue && SubTitle.HasValue()) || Entity.FeedType == FeedType.SmevMessage
                    || (Entity.FeedType == FeedType.GepsMessage && SubTitle.HasValue()))
                {
                    return false;
                }
                return true;
            }
        }

        public string AndroidFontFamily
        {
            get
            {
                // Unread items use the heavier Roboto face.
                return !Unread ? "Roboto-Regular" : "Roboto-Medium|Bold";
            }
        }

        public FeedType FeedType
        {
            get
            {
                return Entity.FeedType;
            }
        }

        public string FormattedSkufId
        {
            get
            {
                if (!Entity.SubTitle.HasValue())
                {
                    return string.Empty;
                }

                // TrimStart removes any leading run of the characters I, N, C and 0 in any order,
                // so "INC000123" gives "№ 123".
                return $"№ {Entity.SubTitle.TrimStart('I', 'N', 'C', '0')}";
            }
        }

        public bool IsDraft
        {
            get
            {
                // An item counts as a draft by feed type or by status; a null entity is not a
                // draft.
                return Entity != null && (Entity.FeedType == FeedType.Draft || Entity.Status == FeedStatus.Draft);
            }
        }

        public FeedStatus Status
        {
            get
            {
                return Entity.Status;
            }

            set
            {
                Entity.Status = value;
                RaisePropertyChanged(() => Status);
            }
        }

        public string Amount
        {
            get
            {
                return Entity.Data == null ? string.Empty : Entity.Data.Amount;
            }

            set
            {
                // Data is created on demand so an amount can be set on an item that had none; the
                // getter returns an empty string in that case.
                if (Entity.Data == null)
                {
                    Entity.Data = new global::SolnoLor.Entities.Feed.Data();
                }
                Entity.Data.Amount = value;
                RaisePropertyChanged(() => Amount);
            }
        }

        public string TypeFriendly
        {
            get
            {
                switch (FeedType)
                {
                    case FeedType.CalendarEvent:
                        return StringResources.Feed_CalendarEvent;
                    case FeedType.Equeue:
                        return StringResources.Feed_Equeue;
                    case FeedType.Draft:
                        return StringResources.Draft;
                    case FeedType.Api:
                        return string.Empty;
                    case FeedType.Treatment:
                        return StringResources.FeedSupport;
                    case FeedType.NextStage:
                        return StringResources.Order;
                    case FeedType.SmevMessage:
                        return StringResources.Payment;
                    case FeedType.OtherMessage:
                        // Third-party messages show the organisation name when present, otherwise
                        // a generic third-party label.
                        return Entity.Data == null || !Entity.Data.ImOrgName.HasValue()
                                ? StringResources.Feed_ThirdPartyOrganization
                                : Entity.Data.ImOrgName;
                    case FeedType.GepsMessage:
                        return GepsMessageTypeFriendly;
                    default:
                        return string.Empty;
                }
            }
        }

        public string StatusFriendly
        {
            get
            {
                // Processed and Suspended share the same in-process label; any other status gives
                // "Неизвестно", Russian for unknown.
                switch (Status)
                {
                    case FeedStatus.Processed:
                        return StringResources.InProcess;
                    case FeedStatus.Complete:
                        return StringResources.Feed_StatusComplete;
                    case FeedStatus.IncompleteForm:
                        return StringResources.Feed_StatusEdit;
                    case FeedStatus.Rejected:
                        return StringResources.Feed_StatusReject;
                    case FeedStatus.Approved:
                        return StringResources.Feed_StatusExecuted;
                    case FeedStatus.Suspended:
                        return StringResources.InProcess;
                    default:
                        return "Неизвестно";
                }
            }
        }

        public string GepsMessageTypeFriendly
        {
            get
            {
                // Matching ignores case under the current culture; the FGISDO_ and plain forms of
                // appeal and treatment map to the same label, and empty or unknown types get the
                // generic message label.
                if (Entity.Data?.GepsMessageType.HasValue() == true)
                {
                    if (Entity.Data.GepsMessageType.Equals("POST_RUSSIA", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return StringResources.FeedGeps_PostRussia;
                    }
                    if (Entity.Data.GepsMessageType.Equals("FGISDO_APPEAL", StringComparison.CurrentCultureIgnoreCase)
                        || Entity.Data.GepsMessageType.Equals("APPEAL", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return StringResources.FeedGeps_Appeal;
                    }
                    if (Entity.Data.GepsMessageType.Equals("FGISDO_TREATMENT", StringComparison.CurrentCultureIgnoreCase)
                        || Entity.Data.GepsMessageType.Equals("TREATMENT", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return StringResources.FeedGeps_Treatment;
                    }
                }
                return StringResources.FeedGeps_Message;
            }
        }

        public bool? IsGepsPostRussia
        {
            get
            {
                return Entity.Data?.GepsMessageType?.Equals("POST_RUSSIA", StringComparison.CurrentCultureIgnoreCase) == true;
            }
        }

        public bool HasAttachments
        {
            get
            {
                // A null Data or null count makes the lifted comparison false.
                return Entity.Data?.AttachmentCount > 0;
            }
        }

        public bool HasRegLetter
        {
            get
            {
                return Entity.Data?.HasRegLetter == true;
            }
        }
    }
}
