/*
 * Pairs a FederalDepartment with a visibility flag for views, so a department can be shown or
 * hidden without changing the entity itself.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Catalog;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public class FederalDepartmentWrapper: BaseDecoratedEntity<FederalDepartment>
    {
        private bool _isVisible = true;

        public FederalDepartmentWrapper(FederalDepartment entity)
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
