/*
 * Wraps an order Event as one entry in an order's status history. The plain properties read and
 * write the entity directly and raise no notifications. Display properties are derived from the
 * entity, the parent order view model, a state structure name set from outside and the attached
 * files. The setters of ParentDetails, StateStructureName, InFiles and OutFiles also raise
 * notifications for the derived properties that read them, so bound views stay current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Orders;

namespace SolnoLor.Common.ViewModels.Entities.Orders
{
	public class OrderStatusDecor : BaseDecoratedEntity<Event>
	{
		private List<OrderResultFileDecor> _infiles;
		private List<OrderResultFileDecor> _outFiles;
		private OrderEntityViewModel _parentDetails;
		private string _stateStructureName;
		private bool _isLast;
		private bool _isHistory;

		/// <summary>
		/// Sets Entity directly; files, parent and name start as null until a caller assigns them.
		/// </summary>
		public OrderStatusDecor(Event ev)
		{
			Entity = ev;
		}

		public long? Id
		{
			get
			{
				return Entity.Id;
			}
			set
			{
				Entity.Id = value;
			}
		}

		public string Type
		{
			get
			{
				return Entity.Type;
			}
			set
			{
				Entity.Type = value;
			}
		}

		public string Title
		{
			get
			{
				return Entity.Title;
			}
			set
			{
				Entity.Title = value;
			}
		}

		public string Comment
		{
			get
			{
				return Entity.Comment;
			}
			set
			{
				Entity.Comment = value;
			}
		}

		public string Sender
		{
			get
			{
				return Entity.Sender;
			}
			set
			{
				Entity.Sender = value;
			}
		}

		public string Author
		{
			get
			{
				return Entity.Author;
			}
			set
			{
				Entity.Author = value;
			}
		}

		public DateTime? Date
		{
			get
			{
				return Entity.Date;
			}
			set
			{
				Entity.Date = value;
			}
		}

		public string Mnemonic
		{
			get
			{
				return Entity.Mnemonic;
			}
			set
			{
				Entity.Mnemonic = value;
			}
		}

		public bool SendMessageAllowed
		{
			get
			{
				return Entity.SendMessageAllowed;
			}
			set
			{
				Entity.SendMessageAllowed = value;
			}
		}

		public int StatusId
		{
			get
			{
				return Entity.StatusId;
			}
			set
			{
				Entity.StatusId = value;
			}
		}

		public EpguComment EpguComment
		{
			get
			{
				return Entity.EpguComment;
			}
			set
			{
				Entity.EpguComment = value;
			}
		}

		public OrderEntityViewModel ParentDetails
		{
			get { return _parentDetails; }
			set
			{
				_parentDetails = value;
				RaisePropertyChanged(() => ParentDetails);
				// PfrInformation reads ParentDetails, so it must be refreshed along with it.
				RaisePropertyChanged(() => PfrInformation);
			}
		}

		/// <summary>
		/// Shows the document header only for an entry that has no comment but does have outgoing
		/// files.
		/// </summary>
		public bool ShowEpguDocsHeader => !HasComment && HasOutFiles;

		public string SenderFormatted
		{
			get
			{
				return !Sender.HasValue() ? "Информация: " : $"Информация от {Sender}: ";
			}
		}

		public string StateStructureName
		{
			get
			{
				// Status 100 is labelled by its Sender, and the label is empty when the sender
				// contains the portal's name.
				if (StatusId == 100)
				{
					if (Sender.HasValue() && Sender.Contains("Портал государственных услуг"))
						return string.Empty;
					return $"Информация от {Sender}:";
				}

				// With no outgoing files, or when PfrInformation has a value, the label is
				// "Информация от" the name, or empty when the name is null or there is no comment.
				// Example: status 5 with two out files and an empty comment on a non third-party
				// order gives "Документы от" the name.
				if (!HasOutFiles || PfrInformation.HasValue())
				{
					if (_stateStructureName == null || !HasComment)
						return string.Empty;

					return $"Информация от {_stateStructureName}:";
				}

				return $"Документы от {_stateStructureName}:";
			}
			set
			{
				// Only the raw name is stored; the getter builds the full label on each read.
				_stateStructureName = value;
				RaisePropertyChanged(() => StateStructureName);
				RaisePropertyChanged(() => PfrInformation);
			}
		}

		public string PfrInformation
		{
			// Third-party orders use the parent's info string and fall back to Comment if it is
			// null; without a parent, or for other orders, Comment is used.
			get { return ParentDetails?.IsThirdPartyOrder == true ? ParentDetails?.ThirdPartyInfoString ?? Comment : Comment; }
		}

		public List<OrderResultFileDecor> InFiles
		{
			get { return _infiles; }
			set
			{
				_infiles = value;
				RaisePropertyChanged(() => InFiles);
				RaisePropertyChanged(() => HasInFiles);
				RaisePropertyChanged(() => ShowEpguDocsHeader);
			}
		}

		public List<OrderResultFileDecor> OutFiles
		{
			get { return _outFiles; }
			set
			{
				_outFiles = value;
				RaisePropertyChanged(() => OutFiles);
				RaisePropertyChanged(() => HasOutFiles);
			}
		}

		public bool HasOutFiles => OutFiles != null && OutFiles.Any();

		public bool HasInFiles => InFiles != null && InFiles.Any();

		public bool HasComment => !string.IsNullOrWhiteSpace(Comment);

		/// <summary>
		/// A null EpguComment counts as no comment.
		/// </summary>
		public bool HasEpguComment => EpguComment != null && EpguComment.Comment.HasValue();

		public bool IsHistory
		{
			get
			{
				return _isHistory;
			}
			set
			{
				_isHistory = value;
				RaisePropertyChanged(() => IsHistory);
			}
		}

		public bool IsLast
		{
			get
			{
				return _isLast;
			}
			set
			{
				_isLast = value;
				RaisePropertyChanged(() => IsLast);
			}
		}

		public ICommand SelectFileCommand { get; set; }

		public ICommand CreateAppointmentCommand { get; set; }

		/// <summary>
		/// Reads ParentDetails without a null check, so ParentDetails must be set before this is
		/// read. True only for status 25 with an active invite that has a URL.
		/// </summary>
		public bool ShowEqueue => ParentDetails.Entity.HasActiveInviteToEqueue
			&& ParentDetails.Entity.InviteToEqueueUrl.HasValue()
			&& StatusId == 25;
	}
}
