/*
 * Presents a profile document as a military ID form whose properties read and write straight
 * through to the wrapped entity, so the decorator keeps no copy of its own. Each setter raises a
 * change notification for its own property. Attributes declare the required and pattern checks and
 * change tracking for each field, and ClearData resets all four fields after the base reset.
 */
using System;
using SolnoLor.Common.ViewModels.Entities.EntitiesBehavior.ProfileEntitiesBehavior;
using SolnoLor.Common.Extensions.Attributes;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities.DocumentsDecors
{
    public class MilitaryIdDecor : BaseDocumentDecor
    {
        public MilitaryIdDecor()
        { }

        public MilitaryIdDecor(SolnoLor.Entities.Profile.Document entity)
            : base(entity)
        { }

        [IsRequired(Title: "Серия", Message: "поле обязательно для заполнения")]
        [TrackChanges]
        [Regex(Title: "Серия", Message: "неверный формат поля", Pattern: @"^[а-яА-ЯеЁABEKMHOPCTXabekmhopctyx]{2}$")]
        public String Series
        {
            get { return Entity.Series; }
            set
            {
                Entity.Series = value;
                RaisePropertyChanged(() => Series);
            }
        }

        [IsRequired(Title: "Номер", Message: "поле обязательно для заполнения")]
        [TrackChanges]
        [Regex(Title: "Номер", Message: "неверный формат поля", Pattern: @"^[0-9]{6,7}$")]
        public String Number
        {
            get { return Entity.Number; }
            set
            {
                Entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        [IsRequired(Title: "Дата выдачи", Message: "поле обязательно для заполнения")]
        [TrackChanges]
        public DateTime? IssueDate
        {
            get { return Entity.IssueDate; }
            set
            {
                Entity.IssueDate = value;
                RaisePropertyChanged(() => IssueDate);
            }
        }

        [IsRequired(Title: "Выдан военным комиссариатом", Message: "поле обязательно для заполнения")]
        [TrackChanges]
        [Regex(Title: "Выдан военным комиссариатом", Message: "Символы <> & недопустимы", Pattern: @"^[^<>&]*$")]
        [Regex(Title: "Выдан военным комиссариатом", Message: "Количество символов в слове не должно превышать 30 символов", Pattern: @"^(\W*\b\w{1,30}\b\W*)*$")]
        public String IssuedBy
        {
            get { return Entity.IssuedBy; }
            set
            {
                Entity.IssuedBy = value;
                RaisePropertyChanged(() => IssuedBy);
            }
        }

        public override void ClearData()
        {
            base.ClearData();
            Series = null;
            Number = null;
            IssueDate = null;
            IssuedBy = null;
            // Setters notify one by one; the final call also refreshes properties that have no
            // setter.
            RaiseAllPropertiesChanged();
        }
    }
}
