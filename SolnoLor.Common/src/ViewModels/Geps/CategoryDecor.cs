/*
 * Wraps a Category entity for binding. Setters write straight through to the wrapped entity and
 * raise change notifications, while CategoryType and FriendlyName are computed on each read from
 * Name.
 */
namespace SolnoLor.Common.ViewModels.Geps
{
    using SolnoLor.Common.ViewModels.Entities.Base;
    using SolnoLor.Entities.Extensions;
    using SolnoLor.Entities.Geps;

    public class CategoryDecor : BaseDecoratedEntity<Category>
    {
        public CategoryDecor(Category e) : base(e)
        {
        }

        public int? UnreadCount
        {
            get { return Entity.UnreadCount; }
            set
            {
                Entity.UnreadCount = value;
                RaisePropertyChanged(() => UnreadCount);
            }
        }

        public int? Count
        {
            get { return Entity.Count; }
            set
            {
                Entity.Count = value;
                RaisePropertyChanged(() => Count);
            }
        }

        public string Name
        {
            get { return Entity.Name; }
            set
            {
                Entity.Name = value;
                // The derived properties are raised because CategoryType and FriendlyName are both
                // recomputed from Name.
                RaisePropertyChanged(() => FriendlyName);
                RaisePropertyChanged(() => CategoryType);
            }
        }

        /// <summary>
        /// A plain flag that raises no notification; GepsFolderViewModel sets it on the placeholder
        /// categories it adds itself.
        /// </summary>
        public bool IsDummy { get; set; }

        public GepsMessageType CategoryType
        {
            get
            {
                // When Name.HasValue() is false, the result is Unknown and the helper is not
                // called.
                return Name.HasValue() ? GepsMessageTypeHelper.GetTypeByMnemonic(Name) : GepsMessageType.Unknown;
            }
        }

        public string FriendlyName
        {
            get
            {
                return GepsMessageTypeHelper.GetFriendlyNameByType(CategoryType);
            }
        }
    }
}
