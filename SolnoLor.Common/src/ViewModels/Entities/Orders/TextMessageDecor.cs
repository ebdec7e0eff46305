/*
 * Wraps an OrderEvent as one chat message in an order's conversation. A message built from an
 * event counts as sent and takes its direction from InOut, matched as "in" without regard to case.
 * The parameterless form is an unsent outgoing draft. Author shows the sender for incoming
 * messages and the author for outgoing ones.
 */
using System;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Orders;

namespace SolnoLor.Common.ViewModels.Entities.Orders
{
	public class TextMessageDecor : BaseDecoratedEntity<OrderEvent>
	{
		public TextMessageDecor()
		{
			_isSent = false;
			IsIncoming = false;
		}

		public TextMessageDecor(OrderEvent t) : base(t)
		{
			_isSent = true;
			// InOut must not be null here, as ToLower is called on it.
			IsIncoming = Entity.InOut.ToLower().Equals("in");
		}

		public long Id
		{
			get { return Entity.Id; }
		}

		public string Author
		{
			get
			{
				return IsIncoming ? Entity.Sender : Entity.Author;
			}
		}

		/// <summary>
		/// Fixed at construction; the direction of a message cannot change later.
		/// </summary>
		public bool IsIncoming { get; }

		public DateTime? Date
		{
			get { return Entity.Date; }
			set { Entity.Date = value; }
		}

		/// <summary>
		/// Reads the inverse of the entity's unread flag.
		/// </summary>
		public bool IsRead
		{
			get { return !Entity.UnreadEvent; }
		}

		public string Comment
		{
			get { return Entity.Comment; }
			set
			{
				Entity.Comment = value;
			}
		}

		private bool _isSent;
		public bool IsSent
		{
			get
			{
				return _isSent;
			}
			set
			{
				_isSent = value;
				RaisePropertyChanged(() => IsSent);
			}
		}

		private bool _isFirstNew;
		public bool IsFirstNew
		{
			get { return _isFirstNew; }
			set
			{
				_isFirstNew = value;
				RaisePropertyChanged(() => IsFirstNew);
			}
		}
	}
}
