/*
 * Birth certificate decorator for certificates from another country. SpecifyFields sets the
 * document type to foreign birth certificate and then clears the act number on the entity, and
 * IssuedCountry always returns the another-country resource. Series and Number are validated with
 * regex attributes and tracked for change comparison, and ClearData empties the editable fields.
 */
using SolnoLor.Common.Extensions.Attributes;
using SolnoLor.Entities.Profile;
using SolnoLor.Entities.Validation;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors
{
    public class BirthCertificateDecorOther : BaseBirthCertificateDecor
    {
        public BirthCertificateDecorOther(SolnoLor.Entities.Profile.Document entity)
            : base(entity)
        { }

        public override void ClearData()
        {
            base.ClearData();
            Series = null;
            Number = null;
            IssueDate = null;
            IssuedBy = null;
            // A single notification for every property follows the individual setters, so bindings
            // for fields not reset here also refresh.
            RaiseAllPropertiesChanged();
        }

        public override void SpecifyFields()
        {
            // The type is set before the base step runs, and ActNo is cleared on the entity
            // directly afterwards rather than through a property.
            Type = DocumentType.ForeignBirthCertificate;
            base.SpecifyFields();
            Entity.ActNo = null;
        }

        #region Series

        /// <summary>
        /// Series may be empty (zero to twenty characters), but no whitespace and none of &lt;,
        /// &gt; or &amp;; "AB-12" passes.
        /// </summary>
        [Regex("^[^<>&]*$", "Символы <> & недопустимы", "Серия", false)]
        [Regex("^[\\S]{0,20}$", "Суммарная длина поля, с учетом тире, должна быть не более 20 символов", "Серия", false)]
        [TrackChanges]
        public override string Series
        {
            get { return Entity.Series; }
            set
            {
                Entity.Series = value;
                RaisePropertyChanged(() => Series);
            }
        }

        #endregion

        #region IssuedCountry

        public override string IssuedCountry => StringResources.AnotherCountry;

        #endregion

        #region Number

        /// <summary>
        /// Unlike Series, Number needs at least one character, so an empty value fails the length
        /// rule.
        /// </summary>
        [Regex("^[^<>&]*$", "Символы <> & недопустимы", "Номер", false)]
        [Regex("^[\\S]{1,20}$", "Суммарная длина поля, с учетом тире, должна быть не более 20 символов", "Номер", false)]
        [TrackChanges]
        public override string Number
        {
            get { return Entity.Number; }
            set
            {
                Entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        #endregion
    }
}
