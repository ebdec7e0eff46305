/*
 * Base view model for writing a support message with picture attachments. It holds the message
 * text wrapper and an observable list of attachments, and subclasses do the sending through
 * DoSendCommand. Pictures come from the platform picture chooser, or from callers of
 * AddAndValidateAttachment, and are read fully into memory. A picture is accepted only while the
 * running total of all attachments stays within 10 MB. The total lives in
 * TotalAttachmentsSizeInBytes, whose setter also refreshes the MB and friendly size properties, so
 * every add and remove goes through it.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.PictureChooser;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.TargetPlatform;
using Mvx = MvvmCross.Platform.Mvx;
using MvvmCross.Platform.Platform;
using SolnoLor.Entities.Extensions;
using Acr.UserDialogs;

namespace SolnoLor.Common.ViewModels.Support
{
    public abstract class BaseSupportMessageViewModel : BusyCapableViewModel, ISupportMessageWithAttachments
    {
        #region Fields

        /// <summary>
        /// Combined limit for all attachments, 10,485,760 bytes, checked against the current total
        /// plus the new content.
        /// </summary>
        private const int TEN_MB_SIZE = 10*1024*1024;
        /// <summary>
        /// Divisor that turns the byte total into megabytes: 1,048,576 bytes.
        /// </summary>
        private const int ONE_MB_SIZE = 1*1024*1024;
        private readonly UserMessageWrapper _userMessage;
        private MvxCommand _addAttachmentCommand;
        private ObservableCollection<Attachment> _attachments;
        private MvxCommand _closeCommand;
        private MvxCommand<Guid> _removeAttahcmentCommand;
        private MvxCommand _sendCommand;
        /// <summary>
        /// Running sum of the Content lengths in Attachments, raised on add and lowered on remove.
        /// </summary>
        private long _totalAttachmentsSizeInBytes = 0;
        /// <summary>
        /// Grows by the full 16384-byte buffer length on every read and is read only in the catch
        /// block, to choose between the oversize alert and the generic error.
        /// </summary>
        private int _bufferMax;

        #endregion
        #region Init

        protected BaseSupportMessageViewModel()
        {
            _attachments = new ObservableCollection<Attachment>();
            // Any add or remove refreshes bindings on HasAttachments, which has no setter of its
            // own.
            _attachments.CollectionChanged += (x, y) => RaisePropertyChanged(() => HasAttachments);
            _userMessage = new UserMessageWrapper();
            // Only Message changes are forwarded, because IsRequiredFieldsNotEmpty reads nothing
            // else from the wrapper.
            _userMessage.PropertyChanged += (x, y) =>
            {
                if (y.PropertyName == "Message")
                {
                    RaisePropertyChanged(() => IsRequiredFieldsNotEmpty);
                }
            };
        }

        #endregion

        #region Props

        /// <summary>
        /// True only when not busy and the message has text; subclasses add more conditions on top
        /// of this.
        /// </summary>
        public virtual bool IsRequiredFieldsNotEmpty => NotBusy && UserMessage.IsNotNull() && UserMessage.Message.HasValue();

        public UserMessageWrapper UserMessage
        {
            get { return _userMessage; }
        }

        public ICommand AddAttachmentCommand
        {
            get
            {
                // Each command is created on first access and then reused, so bindings keep the
                // same instance.
                _addAttachmentCommand = _addAttachmentCommand
                                        ??
                                        new MvxCommand(DoAddAttachmentCommand);
                return _addAttachmentCommand;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                _closeCommand = _closeCommand
                                ??
                                new MvxCommand(() => Close(this));
                return _closeCommand;
            }
        }

        public ICommand RemoveAttahcmentCommand
        {
            get
            {
                _removeAttahcmentCommand = _removeAttahcmentCommand
                                           ??
                                           new MvxCommand<Guid>(DoRemoveAttahcmentCommand);
                return _removeAttahcmentCommand;
            }
        }

        public ICommand SendCommand
        {
            get
            {
                // A tap while IsBusy is ignored, so a send already in progress is not started a
                // second time.
                _sendCommand = _sendCommand
                               ??
                               new MvxCommand(() =>
                               {
                                   if (!IsBusy)
                                   {
                                       DoSendCommand();
                                   }
                               });
                return _sendCommand;
            }
        }

        public override string PageTitle
        {
            get { return StringResources.NewOrder; }
        }

        public bool HasAttachments
        {
            get { return Attachments.Any(); }
        }

        public ObservableCollection<Attachment> Attachments
        {
            get { return _attachments; }
            set { _attachments = value; }
        }

        public long TotalAttachmentsSizeInBytes
        {
            get {return _totalAttachmentsSizeInBytes;}
            // Raises all three size properties, because TotalAttachmentsSize and
            // TotalAttachmentsSizeFriendly are computed from this field.
            set
            {
                _totalAttachmentsSizeInBytes = value;
                RaisePropertyChanged(() => TotalAttachmentsSizeInBytes);
                RaisePropertyChanged(() =>  TotalAttachmentsSize);
                RaisePropertyChanged(() => TotalAttachmentsSizeFriendly);
            }
        }

        public float TotalAttachmentsSize
        {
            // Example: 5,242,880 bytes / 1,048,576 = 5.0.
            get { return _totalAttachmentsSizeInBytes/(float)ONE_MB_SIZE; }
        }

        public string TotalAttachmentsSizeFriendly
        {
            get { return FileHelper.BytesToStringFrendly(_totalAttachmentsSizeInBytes); }
        }

        #endregion

        #region Add remove command
        private void DoAddAttachmentCommand()
        {
            // The first two chooser arguments are the maximum pixel dimension and the quality
            // percent: 1920/100 on WP, 0/95 on iOS and 800/100 on other platforms.
            var pictureChooser = Mvx.Resolve<IMvxPictureChooserTask>();
            var platform = Mvx.Resolve<ITargetPlatform>().Platform;
            switch (platform)
            {
                case Platform.WP:
                    pictureChooser.ChoosePictureFromLibrary(1920, 100, OnPictureAvailable, OnPictureCancel);
                    break;
                case Platform.iOS:
                    pictureChooser.ChoosePictureFromLibrary(0, 95, OnPictureAvailable, OnPictureCancel);
                    break;
                default:
                    pictureChooser.ChoosePictureFromLibrary(800, 100, OnPictureAvailable, OnPictureCancel);
                    break;

            }
        }

        private void OnPictureAvailable(Stream stream)
        {
           AddAndValidateAttachment(stream);
        }

        /// <summary>
        /// A null stream only shows the generic picture error. Otherwise the stream is copied in
        /// full, disposed, and added if the size limit allows. Read failures are reported by alert
        /// and never rethrown.
        /// </summary>
        public void AddAndValidateAttachment(Stream stream, string fullFileName = null)
        {
            if (stream != null)
            {
                try
                {
                    byte[] content;
                    var readBuffer = new byte[16384];
                    using (var memoryStream = new MemoryStream())
                    {
                        int bytesRead;
                        // Copies in 16 KB chunks until Read returns 0, so the stream's length does
                        // not need to be known in advance.
                        while ((bytesRead = stream.Read(readBuffer, 0, readBuffer.Length)) > 0)
                        {
                            memoryStream.Write(readBuffer, 0, bytesRead);
                            _bufferMax += readBuffer.Length;
                        }
                        content = memoryStream.ToArray();
                    }
                    stream.Dispose();
                    // Example: a 9 MB total plus a 2 MB picture makes 11 MB, which is over the
                    // limit, so an alert is shown and nothing changes. A total of exactly 10 MB is
                    // still accepted.
                    if (content.Length + TotalAttachmentsSizeInBytes <= TEN_MB_SIZE)
                    {
                        // Without a given path the name comes from the current count: with two
                        // attachments present the new one is IMG_2.jpg.
                        var fileName = fullFileName.HasValue() ? Path.GetFileName(fullFileName) : string.Format("IMG_{0}.jpg", Attachments.Count);
                        var attachment = new Attachment()
                        {
                            Content = content,
                            FileName = fileName,
                            Extension = Path.GetExtension(fileName),
                            FullFileName = fullFileName
                        };
                        Attachments.Add(attachment);
                        // Goes through the property setter so the MB and friendly size bindings
                        // refresh too.
                        TotalAttachmentsSizeInBytes += content.Length;
                        RaisePropertyChanged(() => Attachments);
                    }
                    else
                    {
                        Mvx.Resolve<IUserDialogs>().Alert(StringResources.FileSIze10MBError, null, StringResources.Close);
                    }
                }
                catch (Exception e)
                {
                    // If the buffer counter passed 10 MB, the failure is shown as an oversize
                    // file; otherwise it is traced and shown as a generic picture error.
                    if (_bufferMax > TEN_MB_SIZE)
                    {
                        Mvx.Resolve<IUserDialogs>().Alert(StringResources.FileSIze10MBError, null, StringResources.Close);
                    }
                    else
                    {
                        Mvx.Trace(MvxTraceLevel.Error, e.Message);
                        Mvx.Resolve<IUserDialogs>().Alert(StringResources.ErrorImageChoose, null, StringResources.Close);
                    }
                }
            }
            else
            {
                Mvx.Resolve<IUserDialogs>().Alert(StringResources.ErrorImageChoose, null, StringResources.Close);
            }
        }

        private void OnPictureCancel()
        {
            //DoNothing
        }

        /// <summary>
        /// Finds the attachment by its TempGuid; an unknown guid changes nothing.
        /// </summary>
        private void DoRemoveAttahcmentCommand(Guid guid)
        {
            var attachment = Attachments.FirstOrDefault(x => x.TempGuid == guid);
            if (attachment.IsNotNull())
            {
                // The length is captured before Content is cleared, because the subtraction below
                // needs it.
                var contentLenght = attachment.Content.Length;
                attachment.Content = null;
                Attachments.Remove(attachment);
                TotalAttachmentsSizeInBytes -= contentLenght;
                RaisePropertyChanged(() => Attachments);
            }
        }

        #endregion


        #region DontMessWith
        protected abstract void DoSendCommand();
        #endregion

        #region Entities
        /// <summary>
        /// Each attachment gets a new Guid when it is constructed, and that Guid is the key
        /// RemoveAttahcmentCommand takes.
        /// </summary>
        public class Attachment : MvxNotifyPropertyChanged
        {
            private readonly Guid _tempGuid;
            private byte[] _content;
            public Attachment()
            {
                _tempGuid = Guid.NewGuid();
            }

            /// <summary>
            /// Defaults that stay in place when no extension or file name is set.
            /// </summary>
            private string _extension = "jpeg";

            private string _fileName = "Attach";

            public byte[] Content
            {
                get { return _content; }
                set
                {
                    _content = value;
                    RaisePropertyChanged(() => Content);
                }
            }

            public string FileName
            {
                get { return _fileName; }
                set
                {
                    _fileName = value;
                    RaisePropertyChanged(() => FileName);
                }
            }

            public string FullFileName { get; set; }

            public string Extension
            {
                get { return _extension; }
                set { _extension = value; }
            }

            public Guid TempGuid
            {
                get { return _tempGuid; }
            }

            public string FileSizeString
            {
                // Shows zero bytes when Content is null, for example after the attachment has been
                // removed.
                get { return FileHelper.BytesToStringFrendly(Content.IsNotNull() ? Content.Length : 0); }
            }
        }

        #endregion
    }
}
