/*
 * Pairs a CatalogCategory with a visibility flag for views, so a category can be shown or hidden
 * without changing the entity itself.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Catalog;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class CatalogCategoryWrapper: BaseDecoratedEntity<CatalogCategory>
    {
        private bool _isVisible = true;

        public CatalogCategoryWrapper(CatalogCategory entity)
        {
            Entity = entity;
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                // The change notification is raised on every assignment, even when the new value
                // equals the old one.
                RaisePropertyChanged(() => IsVisible);
            }
        }
    }
}
