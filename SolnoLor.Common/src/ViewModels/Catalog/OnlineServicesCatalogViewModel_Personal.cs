/*
 * Personal service catalog that adds a command opening the departments catalog. Selecting a
 * service whose first entry uses the "inn" form goes to the tax debt request by INN; other
 * passports go to the shared navigator.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Navigation;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Common.ViewModels.Catalog
{
    public class OnlineServicesCatalogViewModel_Personal: OnlineServicesCatalogViewModel
    {
        private MvxCommand _frguCommand = null;
        public OnlineServicesCatalogViewModel_Personal(IServiceContentProvider serviceContentProvider) : base(serviceContentProvider) { }

        public override string PageTitle => StringResources.ServiceCatalog;

        public ICommand FrguCommand
        {
            get
            {
                // The command is created on first read and reused afterwards.
                _frguCommand = _frguCommand ?? new MvxCommand(() =>
                {
                    ShowViewModel<CatalogDepartmentsViewModel>();
                });

                return _frguCommand;
            }
        }

        string _searchText;

        protected override void DoSelectServiceCommand(Passport passport)
        {
            if (passport != null)
            {
                // Service must hold at least one entry; the ?. only guards against a null first
                // element.
                if(passport.Service[0]?.FormMnemonic == "inn")
                { 
                    ShowViewModel<TaxDebtInnRequestViewModel>(new { hasFactoredBill = true });
                    return;
                }
                Navigator.Instance.NavigatePassport(passport);
            }
        }

    }
}
