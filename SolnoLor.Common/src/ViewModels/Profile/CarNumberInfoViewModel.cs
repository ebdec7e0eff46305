/*
 * Shows car registration information and decides whether to offer a link to the documents screen.
 * On load it takes the documents list from the shared cache or, on a miss, fetches it behind a
 * busy indicator. The link shows only when a list is available and contains no living certificate.
 */
namespace SolnoLor.Common.ViewModels.Profile
{
    using System.Linq;
    using System.Windows.Input;

    using MvvmCross.Core.ViewModels;

    using SolnoLor.Common.Helpers;
    using SolnoLor.ContentProviders;
    using SolnoLor.Entities.Profile;
    using SolnoLor.Utilities;
    using SolnoLor.Common.Services;

    /// <summary>
    /// Информация о регистрации автомобиля
    /// </summary>
    public class CarNumberInfoViewModel : BaseProfileDataViewModel
    {
        public CarNumberInfoViewModel(IProfileContentProvider profileContentProvider, ICommonObjectsService commonObjectsService) : base(profileContentProvider, commonObjectsService)
        {
        }

        private MvxCommand _documentsCommand;

        private bool _isRedirectToDocumentsVisible;
        /// <summary>
        /// Raises a change so the bound link updates after the asynchronous load finishes.
        /// </summary>
        public bool IsRedirectToDocumentsVisible
        {
            get { return _isRedirectToDocumentsVisible; }
            set
            {
                _isRedirectToDocumentsVisible = value;
                RaisePropertyChanged(() => IsRedirectToDocumentsVisible);
            }
        }

        public override string PageTitle => StringResources.CarNumberInfoTitle;

        public ICommand DocumentsCommand => _documentsCommand = _documentsCommand ?? new MvxCommand(DoDocumentsCommand);



        protected override void DoSaveCommand()
        {
        }

        private void DoDocumentsCommand()
        {
            ShowViewModel<DocumentsViewModel>();
        }

        public override async void ViewLoaded()
        {
            if (!TryGetFromCache(out Documents docs))
            {
                ShowIndicator();

                var response = await ProfileContentProvider.GetDocuments(Settings.ValnozoOid);
                HideIndicator();

                if (CheckServiceResponse(response))
                {
                    docs = response.Data;
                }
            }

            // A failed fetch leaves docs null, which hides the link. An empty element list has no
            // living certificate, so All returns true and the link shows, while a single
            // LivingCertificate anywhere in the list hides it.
            IsRedirectToDocumentsVisible = docs != null && docs.Elements != null &&
                                           docs.Elements.All(x => x.Type != DocumentType.LivingCertificate);
        }
    }
}
