/*
 * Presents a UserDocumentsResponseFile as an IFile. Setting Name also derives Mime from the file
 * extension through FileHelper. Mime and Body are kept only in this decorator and are not written
 * to the entity.
 */
using System.IO;
using SolnoLor.Common.Interfaces;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Orders;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Common.ViewModels.Entities.Orders
{
	public class UserDocumentsResponseFileDecor : BaseDecoratedEntity<UserDocumentsResponseFile>, IFile
	{
		public UserDocumentsResponseFileDecor()
		{
		}

		public UserDocumentsResponseFileDecor(UserDocumentsResponseFile e) : base(e)
		{
		}

		public string Name
		{
			get
			{
				return Entity.Name;
			}
			set
			{
				Entity.Name = value;

				// A null name, or one with no extension, leaves Mime unchanged. Example:
				// "scan.pdf" gives ".pdf", dot included, which is passed to
				// FileHelper.GetMimeType.
				if (value != null)
				{
					var extension = Path.GetExtension(Entity.Name);

					if (!string.IsNullOrEmpty(extension))
					{
						// Assigned through the Mime property so that Mime's change notification
						// fires before Name's.
						Mime = FileHelper.GetMimeType(extension);
					}
				}

				RaisePropertyChanged(() => Name);
			}
		}

		private string _mime;

		public string Mime
		{
			get
			{
				return _mime;
			}
			set
			{
				_mime = value;
				RaisePropertyChanged(() => Mime);
			}
		}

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
	}
}
