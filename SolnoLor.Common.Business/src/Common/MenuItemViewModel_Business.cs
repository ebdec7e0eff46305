/*
 * Business variant of a menu item whose IsActive hides the base member, keeping its own flag and
 * raising change notification on every set.
 */
using SolnoLor.Common.ViewModels.Common;

namespace SolnoLor.Common.Business.ViewModels.Common
{
    public class MenuItemViewModel_Business : MenuViewModel
    {
        private bool _isActive;

        new public bool IsActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }
    }
}
