/*
 * Wraps a feed item holding a support request so views can bind to its subject, text, sender,
 * status history and replies, and so it can sit in the same ISupportMessage list as individual
 * replies. The constructor makes sure a FeedItemDetails, a Detail and a UserMessage exist, and
 * every member then reads or writes through that graph. Replies arrive through Commentaries, whose
 * setter sorts them by date and raises notifications for the properties derived from them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Entities.Feed;
using SolnoLor.Entities.Support;
using SolnoLor.Entities.Validation;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.ViewModels.Entities
{
  public class UserMessageWrapper : MvxNotifyPropertyChanged, ISupportMessage
  {
    #region const
    private const string EVENT_TYPE_OUT = "event_out";
    #endregion
    #region private
    private readonly UserMessage _entity;
    #endregion

    #region public
    public FeedItemDetails FeedDetails { get; private set; }
    public UserMessageWrapper() : this(null)
    {
    }

    /// <summary>
    /// Missing parts are created and attached to the passed object, so a caller's FeedItemDetails
    /// gains a Detail and SupportMessage, and _entity is never null afterwards.
    /// </summary>
    public UserMessageWrapper(FeedItemDetails message)
    {
      FeedDetails = message;
      if (FeedDetails == null)
      {
        FeedDetails = new FeedItemDetails();
      }
      if (FeedDetails.Detail == null)
      {
        FeedDetails.Detail = new global::SolnoLor.Entities.Feed.Detail();
      }
      if (FeedDetails.Detail.SupportMessage == null)
      {
        FeedDetails.Detail.SupportMessage = new UserMessage();
      }
      _entity = FeedDetails.Detail.SupportMessage;
    }

    public long Id
    {
      get { return _entity.UserMsgId; }
    }

    public bool IsOriginal
    {
      get { return true; }
    }

    public string SkufId
    {
      get { return _entity.SkufId; }
    }

    public string IncId
    {
      get { return _entity.IncId; }
    }

    public string FormattedSkufId
    {
      // TrimStart drops any leading run of the characters I, N, C and 0 in any order, so INC000123
      // becomes № 123; zeros after the first other character stay.
      get { return !_entity.SkufId.HasValue() ? string.Empty : $"№ {_entity.SkufId.TrimStart('I', 'N', 'C', '0')}"; }
    }

    public string Subject
    {
      get { return _entity.Subject; }
      set
      {
        _entity.Subject = value;
        RaisePropertyChanged(() => Subject);
      }
    }

    public string Channel
    {
      get { return _entity.Channel; }
    }

    public string SubjectType
    {
      get { return null; }
    }

    private IEnumerable<ISupportMessage> _commentaries;
    public IEnumerable<ISupportMessage> Commentaries
    {
      get { return _commentaries; }
      set
      {
        // A null value keeps the previous list, yet the notifications below are still raised.
        if (value != null)
        {
          // The sort runs on a copy from ToList, and that sorted copy is what gets stored.
          var sorted = value.ToList();
          // Ascending by CreatedDate, so the oldest reply comes first and the last item is the
          // newest.
          sorted.Sort((x, y) => x.CreatedDate > y.CreatedDate ? 1 : x.CreatedDate == y.CreatedDate ? 0 : -1);
          _commentaries = sorted;
        }
        // The three derived properties are computed from Commentaries and have no setters, so they
        // are notified here as well.
        RaisePropertyChanged(() => Commentaries);
        RaisePropertyChanged(() => HasFeedbackFromSupport);
        RaisePropertyChanged(() => LastFeedbackFormSupport);
        RaisePropertyChanged(() => HasAnyFeedback);
      }
    }

    // Есть ли файлы во вложениях к обращению
    public bool HasFiles => _entity.HasFiles;

    public List<File> Files => _entity.Files;

    #region ISupportMessage
    // Входящее сообщение от пользователя
    public bool IsIncoming
    {
      get
      {
        var valnozoOid = Settings.ValnozoOid;
        // The request counts as outgoing only when its UserId, in invariant culture, matches the
        // stored ValnozoOid. Without a stored id it is always incoming.
        if (valnozoOid.HasValue() && _entity.UserId.ToString(CultureInfo.InvariantCulture) == valnozoOid) return false;
        return true;
      }
    }

    // Пуст ли идентификатор, заполняется при первоначальном создании обращения
    public bool IsSended
    {
      get { return SkufId.HasValue(); }
    }

    // Разрешено ли NPS для данного обращения
    public bool AllowNps => FeedDetails.Detail.AllowNps;

    public FeedbackNps FeedbackNps => FeedDetails.Detail.FeedbackNps;

    public DateTime UpdatedDate
    {
      get
      {
        // FeedDetails is never null after construction, so the current-time fallback applies when
        // Date is null, and each read then returns a different time.
        return FeedDetails != null && FeedDetails.Date.HasValue ? FeedDetails.Date.Value : DateTime.Now;
      }
    }

    public DateTime CreatedDate
    {
      get
      {
        // Takes the first SupportEvents entry as stored, while LastStatus picks the newest by
        // Created; with no events the current time is returned.
        return FeedDetails.Detail.SupportEvents == null || !FeedDetails.Detail.SupportEvents.Any() ? DateTime.Now : FeedDetails.Detail.SupportEvents[0].Created;
      }
    }

    public string SenderFullName
    {
      // The literal text null is removed wherever it appears in the joined name.
      get { return StringExtensions.F("{0} {1} {2}", _entity.LastName, _entity.FirstName, _entity.MiddleName).Replace("null", string.Empty); }
    }
    /// <summary>
    /// Validation attributes make this text required and carry a length bound of 2000.
    /// </summary>
    [IsRequired("Текст сообщения", "поле обязательно для заполнения")]
    [Length(2000, 0, "Текст сообщения")]
    public string Message
    {
      get { return _entity.Message; }
      set
      {
        _entity.Message = value;
        RaisePropertyChanged(() => Message);
      }
    }

    public string Text
    {
      get { return _entity.Text; }
      set
      {
        _entity.Text = value;
        RaisePropertyChanged(() => Text);
      }
    }

    public ISupportMessage LastFeedbackFormSupport
    {
      // Returns the last incoming commentary in stored (date-sorted) order.
      get { return (Commentaries == null || !Commentaries.Any()) ? null : Commentaries.LastOrDefault(x => x.IsIncoming); }
    }

    public bool HasFeedbackFromSupport
    {
      get
      {
        var sample = LastFeedbackFormSupport;
        return sample != null;
      }
    }

    public bool HasAnyFeedback
    {
      get { return Commentaries != null && Commentaries.Any(); }
    }

    public string DateFormatted
    {
      get { return TextHelper.CommonGuDateTimeFormat2(UpdatedDate); }
    }

    public global::SolnoLor.Entities.Support.StatusHistory LastStatus
    {
      get
      {
        if (FeedDetails == null || FeedDetails.Detail == null || FeedDetails.Detail.SupportEvents == null)
        {
          return null;
        }
        // Orders by Created descending, so the newest event is returned whatever the stored order;
        // an empty list yields null.
        return FeedDetails.Detail.SupportEvents.OrderByDescending(x => x.Created).FirstOrDefault();
      }
    }

    public string LastStatusCreatedFormatted => LastStatus?.CreatedFormatted;

    public IList<global::SolnoLor.Entities.Support.StatusHistory> StatusHistory
    {
      get
      {
        if (FeedDetails == null || FeedDetails.Detail == null)
        {
          return null;
        }
        // Returns the stored list itself, so changes made through it show up in this wrapper.
        return FeedDetails.Detail.SupportEvents;
      }
    }

    public bool HasUnreadEvent
    {
      get { return FeedDetails == null ? false : FeedDetails.Unread; }
    }

    // Устанавливаем локальный признак прочитанности обращения
    public void MaskAsReadLocal()
    {
      // Clears only the in-memory Unread flag; HasUnreadEvent is notified even when FeedDetails is
      // null.
      if (FeedDetails != null)
      {
        FeedDetails.Unread = false;
      }
      RaisePropertyChanged(() => HasUnreadEvent);
    }

    public List<SupportFileDecor> FilesDecor
    {
      get { return _entity.Files == null ? null : _entity.Files.Select(x => new SupportFileDecor(x)).ToList(); }
    }
    #endregion
    #endregion
  }
}
