/*
 * Holds one block of documents tied to a message and tracks its loading state (Loading,
 * LoadComplete or LoadError), the order status converted from a numeric id, and the list of files.
 * The constructor sets the first state, and the internal Set methods then move the block between
 * states. Each Set method ends in NotifyPropertyChanged, which re-raises every bound property and
 * then calls OnModelUpdated. Head and SubHead are computed from the load state first and the order
 * status second. CanReload needs both a SetCanReload call and the LoadError state, and SetLoading
 * clears that flag along with the files.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Entities.KND;
using System;
using System.Linq;
using System.Collections.Generic;

namespace SolnoLor.Common.Business.ViewModels.Knd.Entities.Documents
{
    public class DocumentsBlock:MvxViewModel
    {
        /// <summary>
        /// Set only by SetCanReload and cleared by SetLoading; it has no effect unless LoadStatus
        /// is LoadError.
        /// </summary>
        private bool _CanReload = false;

        public string MessageId { get; }
		public BlockStatus Status { get; }
        public bool IndicatorVisible{ get; private set; }
        /// <summary>
        /// True only when SetCanReload was called after the last SetLoading and the load status is
        /// LoadError.
        /// </summary>
        public bool CanReload { get { return _CanReload&&ShowReloadLink;} }
        public bool ShowReloadLink { get { return LoadStatus == BlockLoadStatus.LoadError;} }

        public BlockLoadStatus LoadStatus { get; private set; }
        public List<DocumentsBlockFile> Files { get; private set; }

        public DocumentsBlock(GepsShortInfo gepsInfo, List<GepsFileResponse> files, BlockLoadStatus loadStatus)
        {
            this.MessageId = gepsInfo.MessageId;
            this.LoadStatus = loadStatus;
            this.Status = ConvertBlockStatus(gepsInfo.OrderStatusId);
            this.IndicatorVisible = loadStatus == BlockLoadStatus.Loading;
            // Files is filled only when the block starts as LoadComplete; otherwise it stays null
            // and the files argument is not read.
            if (loadStatus == BlockLoadStatus.LoadComplete)
            {
                this.Files = files.Select(f => DocumentsBlockFile.FromGepsFileResponse(f)).ToList();
            }
        }
        internal void SetLoadedFiles(List<GepsFileResponse> files)
        {
            // Replaces any earlier list, and files must not be null because Select throws on a
            // null source.
            this.Files = files.Select(f => DocumentsBlockFile.FromGepsFileResponse(f)).ToList();
            this.LoadStatus = BlockLoadStatus.LoadComplete;
            this.IndicatorVisible = false;
            NotifyPropertyChanged();
        }
        internal void SetLoadError()
        {
            // Files and _CanReload keep their previous values, so a reload flag set earlier
            // applies as soon as the block enters this state.
            this.LoadStatus = BlockLoadStatus.LoadError;
            this.IndicatorVisible = false;
            NotifyPropertyChanged();
        }
        internal void SetLoading()
        {
            this.LoadStatus = BlockLoadStatus.Loading;
            // Clearing the flag keeps the reload link disabled until SetCanReload is called again
            // after this attempt.
            this._CanReload = false;
            this.IndicatorVisible = true;
            this.Files = null;
            NotifyPropertyChanged();
        }
        internal void SetCanReload()
        {
            this._CanReload = true;
            NotifyPropertyChanged();
        }

        /// <summary>
        /// Maps an order status id to a block status: 3 gives Received; 2, 17 and 21 give Sended;
        /// any other id, for example 0, gives NotConfirmed.
        /// </summary>
        public static BlockStatus ConvertBlockStatus(int status)
        {
            switch (status)
            {
                case 3:
                    return BlockStatus.Received;
                case 2:
                case 17:
                case 21:
                    return BlockStatus.Sended;
                    default:
                    return BlockStatus.NotConfirmed;
            }
        }
        public string Head
        {
            get
            {
                // Loading and error states take precedence over the order status, so a received
                // block that is reloading shows the loading text.
                if (LoadStatus == BlockLoadStatus.Loading)
                {
                    return StringResources_Business.KndDocumentsBlock_Head_Loading;
                }
                if(LoadStatus == BlockLoadStatus.LoadError)
                {
                    return StringResources_Business.KndDocumentsBlock_Head_LoadError;
                }
                switch (this.Status)
                {
                    case BlockStatus.Received:
                        return StringResources_Business.KndDocumentsBlock_Head_Received;
                    case BlockStatus.Sended:
                        return StringResources_Business.KndDocumentsBlock_Head_Sended;
                    default:
                    case BlockStatus.NotConfirmed:
                        return StringResources_Business.KndDocumentsBlock_Head_NotConfirmed;
                    
                }
            }
        }
        public string SubHead
        {
            get
            {
                if (LoadStatus == BlockLoadStatus.Loading)
                {
                    return StringResources_Business.KndDocumentsBlock_SubHead_Loading;
                }
                if (LoadStatus == BlockLoadStatus.LoadError)
                {
                    return StringResources_Business.KndDocumentsBlock_SubHead_LoadError;
                }
                switch (this.Status)
                {
                    case BlockStatus.Received:
                        return StringResources_Business.KndDocumentsBlock_SubHead_Received;
                    case BlockStatus.Sended:
                        return StringResources_Business.KndDocumentsBlock_SubHead_Sended;
                    default:
                    case BlockStatus.NotConfirmed:
                        // A not-confirmed block has an empty subheading rather than null.
                        return "";

                }
            }
        }

        /// <summary>
        /// This public delegate is called after the property notifications on every state change,
        /// and only when it has been assigned.
        /// </summary>
        public Action OnModelUpdated;

        private void NotifyPropertyChanged()
        {
            // Head, SubHead and CanReload are computed properties, so they have to be raised
            // explicitly whenever the state behind them changes.
            RaisePropertyChanged(() => Head);
            RaisePropertyChanged(() => SubHead);
            RaisePropertyChanged(() => Status);
            RaisePropertyChanged(() => LoadStatus);
            RaisePropertyChanged(() => Files);
            RaisePropertyChanged(() => IndicatorVisible);
            RaisePropertyChanged(() => CanReload);
            if(OnModelUpdated != null)
            {
                OnModelUpdated();
            }
        }
    }
}
