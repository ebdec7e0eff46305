using MvvmCross.Platform;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using System;
using System.Linq;

namespace SolnoLor.Common.ViewModels.Common
{
    /// <summary>
    /// ViewModel used to show list of photo attached to Gibdd appeal
    /// </summary>
    public class AttachmentPhotoViewModel : BusyCapableViewModel
    {
        private PhotoContainer _photoContainer;
        private int _index;
        /// <summary>
        /// Container with attached photos
        /// </summary>
        public PhotoContainer PhotoContainer;

        public override string PageTitle
        {
            get { return StringResources.Photos; }
        }


        public AttachmentPhotoViewModel()
        {
            PhotoContainer = Mvx.Resolve<PhotoContainer>();
        }


        /// <summary>
        /// Selected photo number
        /// </summary>
        public int PageIndex
        {
            get { return _index; }
            set
            {
                _index = value;
                RaisePropertyChanged(() => PageIndex);
                RaisePropertyChanged(() => PagesInfo);
            }
        }

        /// <summary>
        /// Text for label: "2 из 5 "
        /// </summary>
        public string PagesInfo
        {
            get { return $"{(_index + 1)} из {PhotoContainer.Attachments?.Count}"; }
        }

        public GibddPhotoDecor SelectedPhoto
        {
            get
            {
                if (PhotoContainer.Attachments.Count() <= PageIndex)
                {
                    return null;
                }
                return PhotoContainer.Attachments[PageIndex];
            }
        }


        public override void Activated()
        {
            base.Activated();
        }
        /// <summary>
        /// Sets index of the photo to show
        /// </summary>
        /// <param name="index">Index should be shown</param>
        public void Init(int index)
        {
            _index = index;
        }

    }
}
