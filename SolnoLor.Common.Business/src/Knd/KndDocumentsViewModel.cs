/*
 * Shows documents grouped into blocks, one block per entry of a serialized list passed to Init.
 * Init deserializes that list and creates every block in Loading status. Activated then runs
 * LoadDataAsync, which either reuses blocks cached in the common objects service for the same ERP
 * id or fetches files for each Loading block by its message id. After a fetch pass, the blocks
 * become reloadable and the list and id are cached. Failed blocks can be retried through the
 * reload command, and files are found by attachment id for opening or for signature verification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Business.ViewModels.Knd.Entities.Documents;
using SolnoLor.Common.CustomPlugins;
using SolnoLor.Common.Messages;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.KND;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class KndDocumentsViewModel : BusyCapableViewModel
    {
        private readonly IKndContentProvider _kndContentProvider;
        private readonly ICommonObjectsService _commonObjectsService;

        private List<GepsShortInfo> _gepsList;
        private string _erpId;

        private MvxCommand<string> _signVerifyCommand;
        private MvxAsyncCommand _reloadErrorItemsCommand;

        /// <summary>
        /// Cache key for the ERP id that the cached block list belongs to; LoadDataAsync compares
        /// it with _erpId before reusing the cache.
        /// </summary>
        public const string DOCUMENTS_CURRENT_ERP_ID = "DOCUMENTS_CURRENT_ERP_ID";

        /// <summary>
        /// LoadDataAsync may swap this instance for one built from the cache without using the
        /// setter, so it raises Documents itself afterwards.
        /// </summary>
        private ObservableCollection<DocumentsBlock> _docs = new ObservableCollection<DocumentsBlock>();

        public ObservableCollection<DocumentsBlock> Documents
        {
            get => _docs;
            set
            {
                _docs = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        public MvxCommand<string> SignVerifyCommand
        {
            get
            {
                // Created on first access and reused after that.
                _signVerifyCommand = _signVerifyCommand ?? new MvxCommand<string>(OnSignVerifyCommand);
                return _signVerifyCommand;
            }
        }

        public MvxAsyncCommand ReloadErrorItemsCommand
        {
            get
            {
                _reloadErrorItemsCommand = _reloadErrorItemsCommand ?? new MvxAsyncCommand(ReloadErrorItemsAsync);
                return _reloadErrorItemsCommand;
            }
        }

        public KndDocumentsViewModel(IKndContentProvider contentProvider, ICommonObjectsService commonObjectsService)
        {
            _kndContentProvider = contentProvider;
            _commonObjectsService = commonObjectsService;
        }

        public async Task<File> OnLoadFileAsync(string attachmentId)
        {
            string mimeType = "application/*";

            var docFile = GetFileById(attachmentId);
            if (docFile != null)
            {
                mimeType = docFile.MimeType;
            }
            ShowIndicator(StringResources_Business.FileOpening_InProgress);
            var response = await _kndContentProvider.LoadAttachment(attachmentId, mimeType);

            if (CheckServiceResponse(response) && response.Data != null)
            {
                HideIndicator();

                return new File
                {
                    Body = response.Data,
                    Mime = mimeType,
                    Name = attachmentId
                };
            }
            HideIndicator();
            return null;
        }

        /// <summary>
        /// A null parameter or a null list leaves the current blocks and ERP id untouched, since
        /// ErpId is only taken together with the list.
        /// </summary>
        public void Init(Parameter param)
        {
            if (param?.SerializedGepsList != null)
            {
                _erpId = param.ErpId;
                _gepsList = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<List<GepsShortInfo>>(param.SerializedGepsList);
                _docs.Clear();
                foreach (var geps in _gepsList)
                {
                    var block = new DocumentsBlock(geps, null, BlockLoadStatus.Loading);
                    _docs.Add(block);
                }
            }
        }

        public class Parameter
        {
            public string SerializedGepsList { get; set; }
            public string ErpId { get; set; }
        }

        /// <summary>
        /// Activated is async void, so the load continues after the call returns and the caller
        /// cannot await it.
        /// </summary>
        public override async void Activated()
        {
            base.Activated();
            await LoadDataAsync();
        }

        private async Task LoadDataAsync()
        {
            // Without an ERP id, which Init sets only when a list is passed, nothing loads.
            if (_erpId != null)
            {
                var cachedErpId = _commonObjectsService.GetObjectByKey<string>(DOCUMENTS_CURRENT_ERP_ID);
                // The cache is reused only when the stored id equals _erpId and a block list is
                // stored; otherwise every Loading block is fetched.
                if (cachedErpId != null && cachedErpId == _erpId && _commonObjectsService.Contains<List<DocumentsBlock>>())
                {
                    // When this instance already holds loaded data, bindings are only notified;
                    // otherwise the cached blocks replace the current ones.
                    if (IsDataLoaded)
                    {
                        RaisePropertyChanged(() => Documents);
                    }
                    else
                    {
                        _docs = new ObservableCollection<DocumentsBlock>
                            (_commonObjectsService.GetObject<List<DocumentsBlock>>());
                        RaisePropertyChanged(() => Documents);

                        // Cached blocks still marked Loading are fetched; loaded or failed ones
                        // keep their state.
                        if (_docs.Any(item => item.LoadStatus == BlockLoadStatus.Loading))
                        {
                            await LoadItems();
                        }
                    }
                }
                else
                {
                    await LoadItems();
                }
            }
        }

        /// <summary>
        /// Takes a snapshot with ToList, then sends one request per block in sequence, awaiting
        /// each one before the next.
        /// </summary>
        private async Task LoadItems()
        {
            IsBusy = true;

            // Only blocks in Loading status at this moment are processed, so already loaded blocks
            // are not requested again.
            var loadingDoc = _docs.Where(item => item.LoadStatus == BlockLoadStatus.Loading).ToList();

            foreach (var documentsBlock in loadingDoc)
            {
                var response = await _kndContentProvider.GetDocumentsByMessageId(documentsBlock.MessageId);

                if (response.Data != null && response.Data.Detail.Messages.Any())
                {
                    // Only the first message of the response supplies the files; an empty message
                    // list is treated as a load error.
                    documentsBlock.SetLoadedFiles(response.Data.Detail.Messages.First().Attachments);
                    RaisePropertyChanged(() => Documents);
                }
                else
                {
                    documentsBlock.SetLoadError();
                    RaisePropertyChanged(() => Documents);
                }
            }

            // Runs after all requests finish and marks every processed block reloadable, whether
            // it loaded or failed.
            foreach (var item in loadingDoc)
            {
                item.SetCanReload();
                RaisePropertyChanged(() => Documents);
            }

            // Stores a copy of the list and the ERP id, so a later activation with the same id can
            // take the cache path.
            _commonObjectsService.SetObject(_docs.ToList());
            _commonObjectsService.SetObjectWithKey(DOCUMENTS_CURRENT_ERP_ID, _erpId);

            IsBusy = false;
            DataLoaded();
            HideIndicator();
        }

        /// <summary>
        /// Opens signature verification with the serialized item id and file name; an id with no
        /// matching file is ignored.
        /// </summary>
        private void OnSignVerifyCommand(string itemId)
        {
            var file = GetFileById(itemId);

            if (file != null)
            {
                var serializedInfo = Mvx.Resolve<IMvxJsonConverter>().SerializeObject(new SignVerifyViewModel.SignVerifyFileInfo
                {
                    ItemId = itemId,
                    FileName = file.FileName
                });

                ShowViewModel<SignVerifyViewModel>(new SignVerifyViewModel.Parameter { SerializedInfo = serializedInfo });
            }
        }

        /// <summary>
        /// Does nothing while a load is busy or without an ERP id. Failed blocks are reset to
        /// Loading so that LoadItems fetches them along with any still pending.
        /// </summary>
        public async Task ReloadErrorItemsAsync()
        {
            if (_erpId != null && !IsBusy)
            {
                foreach (var item in Documents.Where(item => item.LoadStatus == BlockLoadStatus.LoadError))
                {
                    item.SetLoading();
                }

                RaisePropertyChanged(() => Documents);

                await LoadItems();
            }
        }

        /// <summary>
        /// Searches the files of all blocks whose Files is set, comparing each AttachmentId in
        /// string form. Returns the first match or null.
        /// </summary>
        private DocumentsBlockFile GetFileById(string attachmentId)
        {
            var file = Documents
                .Where(x => x.Files != null)
                .SelectMany(x => x.Files)
                .FirstOrDefault(x => x.AttachmentId.ToString() == attachmentId);
            return file;
        }
    }
}
