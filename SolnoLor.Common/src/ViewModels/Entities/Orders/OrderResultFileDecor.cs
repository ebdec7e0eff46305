/*
 * Presents an OrderResultFile as an IFile for order screens. Most properties read and write the
 * wrapped entity and raise change notifications. Body, IsHistory, IsOut and IsQr live only in this
 * decorator, so they are never written to the entity. IsImage is worked out from the MIME type on
 * each read.
 */
using System.Windows.Input;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Orders;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.ViewModels.Entities.Orders
{
	public class OrderResultFileDecor : BaseDecoratedEntity<OrderResultFile>, IFile
	{
		public OrderResultFileDecor()
		{
		}

		public OrderResultFileDecor(OrderResultFile e) : base(e)
		{
		}

		public string Name
		{
			get
			{
				return Entity.FileName;
			}
			set
			{
				Entity.FileName = value;
				RaisePropertyChanged(() => Name);
			}
		}

		public string Mime
		{
			get
			{
				return Entity.MimeType;
			}
			set
			{
				Entity.MimeType = value;
				RaisePropertyChanged(() => Mime);
			}
		}

		public string Id
		{
			get
			{
				return Entity.Id;
			}
			set
			{
				Entity.Id = value;
				RaisePropertyChanged(() => Id);
			}
		}

		/// <summary>
		/// Holds the downloaded file content only in this decorator; the entity's fields are not
		/// touched by it.
		/// </summary>
		private byte[] _body;
		public byte[] Body
		{
			get
			{
				return _body;
			}
			set
			{
				_body = value;
				RaisePropertyChanged(() => Body);
			}
		}

		public long OrderHistoryId
		{
			get
			{
				// A missing history id reads as 0, so callers cannot tell a null id from an id of
				// 0.
				return Entity.OrderHistId.HasValue ? Entity.OrderHistId.GetValueOrDefault() : 0;
			}
			set
			{
				// The long is stored into the nullable field, so after any set the id counts as
				// present, even when it is 0.
				Entity.OrderHistId = value;
				RaisePropertyChanged(() => OrderHistoryId);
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
				RaisePropertyChanged(() => Mnemonic);
			}
		}

		public string Link
		{
			get
			{
				return Entity.Link;
			}
			set
			{
				Entity.Link = value;
				RaisePropertyChanged(() => Link);
			}
		}

		public bool HasDigitalSignature
		{
			get
			{
				return Entity.HasDigitalSignature;
			}
			set
			{
				Entity.HasDigitalSignature = value;
				RaisePropertyChanged(() => HasDigitalSignature);
			}
		}

		/// <summary>
		/// A null Mime is not an image. Otherwise the MIME type is mapped to an extension and
		/// lowercased, so only a "jpg" or "png" result counts; "image/png" would count if the
		/// helper maps it to "png". The helper is called twice on each read.
		/// </summary>
		public bool IsImage => Mime != null && (FileHelper.GetExtensionByMime(Mime, false)?.ToLower() == "jpg" || FileHelper.GetExtensionByMime(Mime, false)?.ToLower() == "png");

		private bool isHistory;

		public bool IsHistory
		{
			get
			{
				return isHistory;
			}
			set
			{
				isHistory = value;
				RaisePropertyChanged(() => IsHistory);
			}
		}

		public ICommand GotoSignatureCommand { get; set; }

		private bool isOut;

		public bool IsOut
		{
			get
			{
				return isOut;
			}
			set
			{
				isOut = value;
				RaisePropertyChanged(() => IsOut);
			}
		}

		private bool isQr;

		public bool IsQr
		{
			get
			{
				return isQr;
			}
			set
			{
				isQr = value;
				RaisePropertyChanged(() => IsQr);
			}
		}
	}
}
