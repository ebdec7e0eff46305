/*
 * Wraps a profile Document for binding. ETag, Id and Type read and write straight through to the
 * wrapped entity and raise change notifications. TypeString turns Type into a display label, and
 * ClearData resets the identity fields.
 */
using System.Windows.Input;
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors
{
	public class BaseDocumentDecor : BaseDecoratedEntity<Document>
	{
		public BaseDocumentDecor()
		{
		}

		public BaseDocumentDecor(Document entity) 
			: base(entity)
		{
		}

		public ICommand ChangeTypeCommand { get; set; }

		#region Properties

		public string ETag
		{
			get
			{
				return Entity.ETag;
			}
			set
			{
				Entity.ETag = value;
                RaisePropertyChanged(() => ETag);
			}
		}

		public int? Id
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

        public DocumentType Type
        {
            get
            {
				return Entity.Type;
            }
			set
			{
				Entity.Type = value;
				RaisePropertyChanged(() => Type);
			}
        }

		/// <summary>
		/// Maps each listed DocumentType to its localized label; any value not listed falls back to
		/// the generic Document string.
		/// </summary>
		public string TypeString
		{
			get
			{
				switch (Type)
				{
					case DocumentType.Passport:
						return StringResources.Passport;
					case DocumentType.MultiPass:
						return StringResources.Profile_MultiPass;
					case DocumentType.MilitaryId:
						return StringResources.Profile_MilitaryID;
					case DocumentType.DriverLicence:
						return StringResources.PrivateDataDriverLicense;
					case DocumentType.MedicalInsurance:
						return StringResources.Profile_MedicalInsurance;
					case DocumentType.BirthCertificate:
						return StringResources.Profile_BirthCertificate;
					default:
						return StringResources.Document;
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Clears ETag and Id through the properties so bindings are notified, and keeps Type as it
		/// is. Derived decors can override this to clear their own fields as well.
		/// </summary>
		public virtual void ClearData()
		{
			ETag = null;
			Id = null;
		}
		#endregion
	}
}
