/*
 * Lets the user view, replace or delete their profile picture. An image arrives either as Base64
 * text through Init or as a stream from the gallery or camera picker. The image is kept both as
 * Base64 in _avatarBody, whose presence makes IsNew true, and as bytes in Avatar for display.
 * SaveCommand uploads a pending image and DeleteCommand removes the stored one, and both announce
 * the result through an AvatarUpdateMessage before closing. On iOS the picker flows close this
 * screen first and open a fresh instance carrying the picked and previous images; elsewhere the
 * same instance updates in place after a size check, and _previousBody lets DoGoBackCommand drop a
 * pending image and show the earlier one.
 */
namespace SolnoLor.Common.ViewModels.Profile
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using MvvmCross.Plugins.Messenger;
    using MvvmCross.Plugins.PictureChooser;
    using Acr.UserDialogs;

    using SolnoLor.Common.CustomPlugins;
    using SolnoLor.Common.Helpers;
    using SolnoLor.Common.Messages;
    using SolnoLor.ContentProviders;
    using SolnoLor.Entities.Extensions;
    using SolnoLor.Entities.Profile;
    using SolnoLor.SAL.Security;
    using SolnoLor.Utilities;
    using SolnoLor.Utilities.TargetPlatform;
    using SolnoLor.Common.Services;

    public class AvatarEditViewModel : BaseProfileDataViewModel
    {
        private readonly IProfileContentProvider _profileContentProvider;

        private readonly IMvxMessenger _messenger;
        private readonly ITargetPlatform _platform;
        /// <summary>
        /// Picture chooser from the MvvmCross plugin, used for both gallery picks and camera shots.
        /// </summary>
        public IMvxPictureChooserTask _chooserTask;

        private MvxCommand<byte[]> _saveCommand;
        private MvxCommand _deleteCommand;
        private MvxCommand _editAvatarCommand;
        private MvxCommand _goBackCommand;


        /// <summary>
        /// Base64 of the image that was shown before the current pick; while a pick is pending,
        /// DoGoBackCommand decodes it back into Avatar.
        /// </summary>
        private string _previousBody;
        /// <summary>
        /// Base64 of the pending image that is not yet saved; a value here is what makes IsNew
        /// true, and it is cleared after a revert or when Init is called with isNew false.
        /// </summary>
        private string _avatarBody;
        private byte[] _avatar;
        private bool avatarLoading;

        /// <summary>
        /// Set just before the Android gallery permission check, so the next Activated, such as the
        /// one on return from the permission dialog, calls DataLoaded once and clears it.
        /// </summary>
        private bool _resumeFromPermDialog;

        public override string PageTitle => StringResources.Profile_Avatar;

        /// <summary>
        /// ViewLoaded reports the open event itself through ReportOpenFormEvent.
        /// </summary>
        protected override bool AutoReportToMetricaOnActivated => false;

        public AvatarEditViewModel(IProfileContentProvider profileContentProvider,
                                   ICommonObjectsService commonObjectsService,
                                   IMvxMessenger messenger,
                                   ITargetPlatform platform)
            : base(profileContentProvider, commonObjectsService)
        {
            _platform = platform;
            _profileContentProvider = profileContentProvider;
            _messenger = messenger;

            // Resolved from the container here instead of being passed in, so a picture chooser
            // must be registered before this view model is built.
            _chooserTask = Mvx.Resolve<IMvxPictureChooserTask>();
        }

        /// <summary>
        /// A non-empty avatarBody is decoded into Avatar for display, and invalid Base64 makes
        /// Convert.FromBase64String throw. With isNew false the body is then dropped, so the image
        /// still shows, IsNew is false, and Save opens the photo menu instead of uploading. The iOS
        /// picker flow passes only the two bodies, so isNew keeps its default of true there.
        /// filename is not read.
        /// </summary>
        public void Init(string previousBody, string avatarBody, string filename, bool isNew = true)
        {
            _avatarBody = avatarBody;
            _previousBody = previousBody;

            if (_avatarBody.HasValue())
            {
                Avatar = Convert.FromBase64String(_avatarBody);
            }

            if (!isNew)
            {
                _avatarBody = null;
            }
        }

        public override void ViewLoaded()
        {
            ReportOpenFormEvent(PageTitle);
            DataLoaded();
            base.ViewLoaded();
        }

        public string AvatarBody => _avatarBody;

        public Action CloseEditor { get; set; }

        public byte[] Avatar
        {
            get { return _avatar; }
            set
            {
                _avatar = value;
                RaisePropertyChanged(() => Avatar);
            }
        }

        /// <summary>
        /// Stores the bytes without raising PropertyChanged, so bound views keep the earlier image
        /// until some later notification.
        /// </summary>
        public void SilentUpdateAvatar(byte[] avatar)
        {
            _avatar = avatar;
        }

        /// <summary>
        /// True while a picked or passed-in image is waiting to be uploaded.
        /// </summary>
        public bool IsNew => _avatarBody.HasValue();

        public bool AvatarLoading
        {
            get { return avatarLoading; }
            set
            {
                avatarLoading = value;
                RaisePropertyChanged(() => AvatarLoading);
            }
        }

        public ICommand DeleteCommand => _deleteCommand = _deleteCommand ?? new MvxCommand(DoDeleteCommand);

        /// <summary>
        /// Declared again here and hiding the base SaveCommand, so bindings against this type get a
        /// command that takes the image bytes as its parameter.
        /// </summary>
        public ICommand SaveCommand => _saveCommand = _saveCommand ?? new MvxCommand<byte[]>(DoSaveCommand);

        protected override void DoSaveCommand()
        {
        }

        public ICommand EditAvatarCommand => _editAvatarCommand = _editAvatarCommand ?? new MvxCommand(DoEditAvatarCommand);

        public ICommand GoToBackCommand => _goBackCommand = _goBackCommand ?? new MvxCommand(DoGoBackCommand);

        public override void Activated()
        {
            base.Activated();

            // Only the first activation after the Android gallery permission check reloads; later
            // activations skip this.
            if (_resumeFromPermDialog)
            {
                _resumeFromPermDialog = false;
                DataLoaded();
            }
        }

        protected override void DoGoBackCommand()
        {
            // With a pending image and an earlier one to return to, back undoes the pick and stays
            // on screen. For example, after picture A is replaced by B, back shows A again and
            // IsNew turns false. With no pending image, or no earlier one, the screen closes.
            if (IsNew && _previousBody.HasValue())
            {
                _avatarBody = null;
                Avatar = Convert.FromBase64String(_previousBody);
                RaisePropertyChanged(() => IsNew);
            }
            else
            {
                Close(this);
            }
        }

        private async void DoDeleteCommand()
        {
            ReportDeleteFormEvent(PageTitle);

            AvatarLoading = true;
            // The delete uses Settings.ValnozoOid, but the upload in DoSaveCommand uses
            // Session.Instance.UserId.
            var response = await _profileContentProvider.DeleteAvatar(Settings.ValnozoOid);
            AvatarLoading = false;

            // On success the stored avatar URL is cleared and a message with a null Url tells
            // listeners to drop the picture before the screen closes; on failure the screen stays
            // open.
            if (CheckServiceResponse(response))
            {
                Settings.AvatarUrl = null;

                _messenger.Publish(new AvatarUpdateMessage(this) { Url = null });

                Close(this);
            }
        }

        /// <summary>
        /// Uploads the bytes passed as the command parameter, not the Avatar property, under the
        /// fixed name avatar.jpeg. AvatarLoading is cleared after the call whatever the outcome.
        /// Without a pending image the command opens the same photo menu as EditAvatarCommand.
        /// </summary>
        private async void DoSaveCommand(byte[] obj)
        {
            if (IsNew)
            {
                ReportSaveFormEvent(PageTitle);

                var filename = "avatar.jpeg";

                AvatarLoading = true;
                var response = await _profileContentProvider.SetAvatar(Session.Instance.UserId, filename, obj);
                AvatarLoading = false;

                if (CheckServiceResponse(response))
                {
                    // The response holds a relative path, and it is joined to the VALNOZO base with
                    // the "useravatar" segment. For example, a path of "/123" becomes
                    // {BaseValnozo}useravatar/123.
                    _messenger.Publish(new AvatarUpdateMessage(this) { Url = $"{RequestUrls.BaseValnozo}useravatar{response.Data.Url}" });
                    Close(this);
                }
            }
            else
            {
                DoEditAvatarCommand();
            }
        }

        /// <summary>
        /// Shows an action sheet with camera and gallery choices; its cancel option does nothing.
        /// </summary>
        private void DoEditAvatarCommand()
        {
            Mvx.Resolve<IUserDialogs>().ActionSheet(new ActionSheetConfigExtended
            {
                Cancel = new ActionSheetOption(StringResources.Cancel, () => { }),
                UseDefaultSheet = true,
                Options = new List<ActionSheetOption>
                {
                    new ActionSheetOption(StringResources.TakePhoto, PrepareTakePhoto),
                    new ActionSheetOption(StringResources.ChooseFromGallery, ChooseFromGallery)
                }
            });
        }

        /// <summary>
        /// On iOS this screen closes before the picker opens, because OnPictureAvailable then shows
        /// a new instance; elsewhere AvatarLoading is raised for the time the picker is open.
        /// </summary>
        private async void ChooseFromGallery()
        {
            if (_platform.IsIosPlatform())
            {
                Close(this);
            }
            else
            {
                AvatarLoading = true;
            }

            // The first two picker arguments are the largest pixel dimension and the quality
            // percent.
            switch (_platform.Platform)
            {
                case Platform.iOS:
                {
                    // Экспериментальная ориентировка на качество 95 %, чтобы тоггл файл был меньше 5 MB.
                    _chooserTask.ChoosePictureFromLibrary(0, 95, OnPictureAvailable, OnPictureCancel);
                    break;
                }
                case Platform.Droid:
                {
                    // Экспериментальная ориентировка на качество 100 %, чтобы размер файла был максимально 5 MB.
                    _resumeFromPermDialog = true;

                    // The picker is started from the permission callback; if the check returns
                    // false, the loading flag raised above is cleared so the screen is not left
                    // busy.
                    if (await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage,
                            () =>
                            {
                                _chooserTask.ChoosePictureFromLibrary(1920, 100, OnPictureAvailable,
                                    OnPictureCancel);
                            }) == false)
                    {
                        AvatarLoading = false;
                    }
                    break;
                }
                default:
                {
                    _chooserTask.ChoosePictureFromLibrary(800, 100, OnPictureAvailable, OnPictureCancel);
                    break;
                }
            }
        }

        private async void PrepareTakePhoto()
        {
            // Android needs camera and then storage permission before the camera opens; every
            // other platform checks only the camera.
            if (_platform.IsAndroidPlatform())
            {
                await PrepareTakePhotoDroid();
            }
            else
            {
                await PrepareTakePhotoIos();
            }
        }

        private async Task PrepareTakePhotoDroid()
        {
            var result = await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Camera, null);

            // A refused camera permission ends the flow before storage permission is requested.
            if (!result)
            {
                return;
            }

            await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage,
                () =>
                {
                    TakePhoto();
                });
        }

        private async Task PrepareTakePhotoIos()
        {
            await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Camera,
                () =>
                {
                    TakePhoto();
                });
        }

        private void TakePhoto()
        {
            // Errors thrown while closing the screen or starting the camera are traced and not
            // rethrown.
            try
            {
                if (_platform.IsIosPlatform())
                {
                    Close(this);
                }
                else
                {
                    AvatarLoading = true;
                }

                switch (_platform.Platform)
                {
                    case Platform.iOS:
                    {
                        // Экспериментальная ориентировка на качество 95 %, чтобы фото тогл файл был меньше 5 MB.
                        _chooserTask.TakePicture(0, 95, OnPictureAvailablePhoto, OnPictureCancel);
                        break;
                    }
                    case Platform.Droid:
                    {
                        _chooserTask.TakePicture(1920, 100, OnPictureAvailablePhoto, OnPictureCancel);
                        break;
                    }
                    default:
                    {
                        _chooserTask.TakePicture(800, 100, OnPictureAvailablePhoto, OnPictureCancel);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Mvx.Trace($"AvatarEditViewModel TakePhoto error {e.Message}");
            }
        }

        /// <summary>
        /// On Android this clears the loading flag that was raised before the picker opened.
        /// </summary>
        private void OnPictureCancel()
        {
            if (_platform.IsAndroidPlatform())
            {
                AvatarLoading = false;
            }
        }

        /// <summary>
        /// Adapts the camera callback, which supplies only a stream, to OnPictureAvailable with a
        /// null name.
        /// </summary>
        private async void OnPictureAvailablePhoto(Stream avatar)
        {
            OnPictureAvailable(avatar, null);
        }

        public Action<string> Alert { get; set; }

        private async void OnPictureAvailable(Stream avatar, string param)
        {
            // On iOS the stream is read after a 10 ms delay; on other platforms the loading flag
            // raised before the picker opened is cleared first.
            if (_platform.IsIosPlatform())
            {
                await Task.Delay(10);
            }
            else
            {
                AvatarLoading = false;
            }

            try
            {
                using (var ms = new MemoryStream())
                {
                    avatar.CopyTo(ms);
                    var img = ms.ToArray();
                    // Storing the Base64 here makes IsNew true before the size checks, which lets
                    // DoGoBackCommand undo a rejected image.
                    _avatarBody = Convert.ToBase64String(img);
                    // With no current image there is nothing to keep. Otherwise the current image
                    // is saved so DoGoBackCommand can bring it back.
                    _previousBody = Avatar != null ? Convert.ToBase64String(Avatar) : null;

                    // On iOS the picked image goes to a new instance, with Init's isNew left at
                    // its default of true, and the size checks below are skipped.
                    if (_platform.IsIosPlatform())
                    {
                        ShowViewModel<AvatarEditViewModel>(new
                        {
                            previousBody = _previousBody, avatarBody = _avatarBody
                        });
                        return;
                    }

                    // 5 MB = 5242880 Byte
                    if (img.Length > 5242880)
                    {
                        IsVisible = true;
                        InvokeOnMainThread(() =>
                        {
                            ShowAlert("Размер изображения не должен превышать 5 MB");
                        });
                        // DoGoBackCommand sees the pending body set above and restores
                        // _previousBody, or closes the screen when there was no earlier image. For
                        // example, a 6,000,000-byte photo is over 5242880 bytes, so the alert
                        // shows and the previous picture returns.
                        DoGoBackCommand();
                        return;
                    }

                    // 3 KB = 3072 Byte
                    if (img.Length < 3072)
                    {
                        IsVisible = true;
                        InvokeOnMainThread(() =>
                        {
                            ShowAlert("Размер изображения не должен быть менее 3 КБ");
                        });
                        DoGoBackCommand();
                        return;
                    }

                    // Only images from 3072 to 5242880 bytes, both ends included, get here; the
                    // image is shown and IsNew is raised so the view can switch to saving.
                    Avatar = img;
                    RaisePropertyChanged(() => IsNew);
                }
            }
            catch (Exception e)
            {
                // Failures are traced instead of rethrown, because as an async void method this
                // has no caller to observe them.
                Mvx.Trace($"OnPictureAvailable exception: {e.Message}");
            }
        }
    }
}
