/*
 * Holds one support message for display and is marked obsolete in favour of UserMessageWrapper.
 * Subject, Message and Date raise change notifications, and setting Date also refreshes the
 * derived DateFormatted text. MessageInfo combines direction and Id into a label.
 */
using System;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.ViewModels.Entities
{
    [Obsolete("Use UserMessageWrapper instead")]
    public class SupportMessageViewModel : MvxNotifyPropertyChanged
    {
        private DateTime _date;
        private string _message;
        private string _subject;

        public int Id { get; set; }

        public bool IsIncoming { get; set; }

        public bool HasAttachments { get; set; }

        public bool IsNew { get; set; }

        public string Subject
        {
            get { return _subject; }
            set
            {
                _subject = value;
                RaisePropertyChanged(() => Subject);
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                RaisePropertyChanged(() => Date);
                RaisePropertyChanged(() => DateFormatted);
            }
        }

        public string DateFormatted
        {
            get
            {
                // Within two days of now, the day of month alone picks the label. For example, a
                // Date of the 10th at 23:00 and a now of the 11th at 09:00 differ by 0.42 days,
                // and 11 equals Date.AddDays(1).Day, so the label is Yesterday. Anything further
                // away, or not matched, falls back to dd.MM.yyyy.
                if (Math.Abs((Date - DateTime.Now).TotalDays) < 2)
                {
                    if (DateTime.Now.Day == Date.Day)
                        return Date.ToString("HH:mm");
                    if (DateTime.Now.Day == Date.AddDays(1).Day)
                        return StringResources.Yesterday;
                    if (DateTime.Now.Day == Date.AddDays(-1).Day)
                        return StringResources.Tomorrow;
                }
                return Date.ToString("dd.MM.yyyy");
            }
        }

        public string MessageInfo
        {
            get
            {
                // Lowercases the direction word and appends "№" with the Id, for example the
                // received word followed by "№42".
                return string.Format("{0} №{1}",
                    IsIncoming
                        ? StringResources.Received.ToLower()
                        : StringResources.Sended.ToLower(), Id);
            }
        }
    }
}
