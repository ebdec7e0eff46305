/*
 * Adapts a Feedback entity to the ISupportMessage shape so support-chat code can list it next to
 * other message kinds. Reads and writes go straight through to the wrapped entity; EventType and
 * Created raise change notifications, while Message does not.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Support;

namespace SolnoLor.Common.ViewModels.Entities
{
	public class FeedbackWrapper : MvxNotifyPropertyChanged, ISupportMessage
	{
		#region private
		private readonly Feedback _entity;
		#endregion
		#region public
		public FeedbackWrapper(Feedback fb)
		{
			_entity = fb;
		}
		public string EventType
		{
			get { return _entity.EventType; }
			set
			{
				_entity.EventType = value;
				RaisePropertyChanged(() => EventType);
			}
		}
		public DateTime Created
		{
			get { return _entity.Created; }
			set
			{
				_entity.Created = value;
				RaisePropertyChanged(() => Created);
			}
		}
		#endregion

		#region ISupportMessage
		public string Message
		{
			get { return _entity.Text; }
			set { _entity.Text = value; }
		}

		/// <summary>
		/// Feedback carries a single timestamp, so both UpdatedDate and CreatedDate report Created.
		/// </summary>
		public DateTime UpdatedDate
		{
			get { return _entity.Created; }
		}

		public DateTime CreatedDate
		{
			get { return _entity.Created; }
		}

		public string SenderFullName
		{
			get { return string.Empty; }
		}

		public bool IsIncoming
		{
			// HasValue is checked first, so a null or empty EventType counts as outgoing; only the
			// exact text event_in marks an incoming message.
			get { return EventType.HasValue() && EventType == "event_in"; }
		}

		public bool IsSended
		{
			get { return _entity != null && _entity.MsgId > 0; }
		}

		public long Id
		{
			get { return _entity.FeedbackEventId; }
		}

		public long UserMsgId
		{
			get { return _entity.MsgId; }
		}

		public bool IsOriginal
		{
			get { return false; }
		}
	  public System.Collections.Generic.List<SolnoLor.Entities.Support.File> Files
	  {
	    get { return _entity.Files; }
	  }
	  public System.Collections.Generic.List<SupportFileDecor> FilesDecor
	  {
	    // Builds a new list of new SupportFileDecor objects on every read; a null Files list gives
	    // null, not an empty list.
	    get { return _entity.Files == null ? null : _entity.Files.Select(x => new SupportFileDecor(x)).ToList(); }
	  }
	  #endregion

	}
}
