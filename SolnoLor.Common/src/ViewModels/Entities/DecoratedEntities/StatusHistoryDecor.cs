/*
 * Presents one support-ticket history event as a message. Text, time, direction and status code
 * name are read from the wrapped StatusHistory entity on each access, while the attached files are
 * wrapped into SupportFileDecor objects once, in the constructor. Direction comes from comparing
 * the event type with the two constants, so an event of any other type is neither incoming nor
 * sent.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Entities.Support;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class StatusHistoryDecor : BaseDecoratedEntity<global::SolnoLor.Entities.Support.StatusHistory>, ISupportMessage
    {
        private const string EVENT_TYPE_OUT = "event_out";
        private const string EVENT_TYPE_IN = "event_in";
        public StatusHistoryDecor(global::SolnoLor.Entities.Support.StatusHistory entity) : base(entity)
        {
            // FilesDecor is never null, because a null or empty file list yields an empty list. It
            // is built only here, so later changes to Entity.Files are not reflected in it.
            FilesDecor = Entity.Files?.Any() == true
                ? Entity.Files.Select(x => new SupportFileDecor(x))?.ToList()
                : new List<SupportFileDecor>();
        }

        public string Message
        {
            get
            {
                return Entity.Text;
            }
            set
            {
                Entity.Text = value;
            }
        }
        /// <summary>
        /// Both dates return Entity.Created, so UpdatedDate always equals CreatedDate.
        /// </summary>
        public DateTime UpdatedDate
        {
            get
            {
                return Entity.Created;
            }
        }
        public DateTime CreatedDate
        {
            get
            {
                return Entity.Created;
            }
        }
        /// <summary>
        /// Never assigned in this class, so it stays null.
        /// </summary>
        public string SenderFullName { get; }
        public bool IsIncoming
        {
            get
            {
                return Entity.EventType == EVENT_TYPE_IN;
            }
        }
        public bool IsSended
        {
            get
            {
                return Entity.EventType == EVENT_TYPE_OUT;
            }
        }
        public long Id
        {
            get
            {
                return Entity.FeedbackEventId;
            }
        }

        public string StatusCodeName
        {
            get
            {
                // Returns an empty string instead of null when the event has no status.
                return Entity.Status != null ? Entity.Status.Codename : string.Empty;
            }
        }

        /// <summary>
        /// Never assigned in this class, so it stays false.
        /// </summary>
        public bool IsOriginal { get; }

        public List<File> Files
        {
            get
            {
                return Entity.Files;
            }
        }

        public List<SupportFileDecor> FilesDecor { get; }
    }
}
