using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Informers;
using SolnoLor.Utilities.Interfaces;

namespace SolnoLor.Common.ViewModels.Common
{
    /// <summary>
    /// Container for storing attached photos
    /// </summary>
    public class PhotoContainer : MvxNavigatingObject
    {
        private bool _isLoading;
        private bool _loadingError;
        private List<GibddPhotoDecor> _attachments;
        private readonly IInformersContentProvider _informerContentProvider;
        private MvxCommand<GibddPhotoDecor> _photoClickCommand;
        private bool _updatedCollection;
        private SemaphoreSlim _attachLoadSemaphore;

        public PhotoContainer()
        {
            _informerContentProvider = Mvx.Resolve<IInformersContentProvider>();
            _attachLoadSemaphore = new SemaphoreSlim(1, 1);
        }

        public bool LoadingError
        {
            get { return _loadingError; }
            set
            {
                _loadingError = value;
                RaisePropertyChanged(() => LoadingError);
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public List<GibddPhotoDecor> Attachments
        {
            get { return _attachments; }
            set
            {
                _attachments = value;
                _updatedCollection = true;
                RaisePropertyChanged(() => Attachments);
            }
        }

        public ICommand PhotoClickCommand
        {
            get
            {
                _photoClickCommand = _photoClickCommand ?? new MvxCommand<GibddPhotoDecor>(DoPhotoClickCommand);
                return _photoClickCommand;
            }
        }

        private void DoPhotoClickCommand(GibddPhotoDecor obj)
        {
            Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.AttachmentsPhotoActivated);
            if (obj != null)
            {
                int index = Attachments.IndexOf(obj);
                ShowViewModel<AttachmentPhotoViewModel>(new
                {
                    index = index
                });
            }
        }

        public async void LoadAttachments(string md5, string uin, string reg, string div)
        {
            LoadingError = false;
            IsLoading = true;
            await _attachLoadSemaphore.WaitAsync();
            _updatedCollection = false;
            {
                try
                {
                    _attachments = new List<GibddPhotoDecor>();
                    BaseServiceResponse<GibddPhotoResponse> response = await _informerContentProvider.GetGibddPhoto(md5, uin, reg, div);
                    if (response != null && !response.HasError && response.Data != null && response.Data.Photos != null &&
                        response.Data.Photos.Any())
                    {
                        for (int i = 0; i < response.Data.Photos.Count; i++)
                        {
                            Attachments.Add(new GibddPhotoDecor
                            {
                                Base64Body = response.Data.Photos[i].Base64Value,
                                FileName = $"Гибдд фото {uin} {i}.png",
                                PhotoClickCommand = this.PhotoClickCommand
                            });
                        }
                        //for UI
                        RaisePropertyChanged(() => Attachments);
                    }
                    else
                    {
                        LoadingError = true;
                    }
                }
                catch (System.Exception)
                {
                    Mvx.Trace("Error while loading photo");
                    LoadingError = true;
                }
                finally
                {
                    _attachLoadSemaphore.Release();
                    IsLoading = false;
                }
            }
        }
    }
}
