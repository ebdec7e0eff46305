/*
 * Tracks one support attachment and whether its content is loaded, which decides when an image
 * preview is shown. Setting Body moves State to Loaded or Unloaded, and every State change also
 * raises IsPreviewVisible, so the preview follows the content. Loading is never set in this class
 * and has to be set by the caller through State.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Support;

namespace SolnoLor.Common.ViewModels.Entities.DecoratedEntities
{
    public enum SupportFileDecorState
    {
        Unloaded,
        Loading,
        Loaded
    }

    public class SupportFileDecor : BaseDecoratedEntity<File>
    {
        /// <summary>
        /// Defaults to Unloaded, the first enum member, until State or Body is set.
        /// </summary>
        private SupportFileDecorState _state;

        public SupportFileDecor(File entity):base(entity)
        {
        }

        public SupportFileDecorState State
        {
            get
            {
                return _state;
            }
            // IsPreviewVisible depends on State, so it is raised together with it.
            set
            {
                _state = value;
                RaisePropertyChanged(() => State);
                RaisePropertyChanged(() => IsPreviewVisible);
            }
        }

        public string Name
        {
            get
            {
                return Entity.Name;
            }

            set
            {
                Entity.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public string Ext
        {
            get
            {
                return Entity.Ext;
            }

            // Ext feeds IsImage and through it IsPreviewVisible, so both are raised here along
            // with Name.
            set
            {
                Entity.Ext = value;
                RaisePropertyChanged(() => Name);
                RaisePropertyChanged(() => IsImage);
                RaisePropertyChanged(() => IsPreviewVisible);
            }
        }

        public string Mime
        {
            get
            {
                return Entity.Mime;
            }

            set
            {
                Entity.Mime = value;
                RaisePropertyChanged(() => Mime);
            }
        }

        public string Link
        {
            get
            {
                return Entity.Link;
            }

            set
            {
                Entity.Link = value;
                RaisePropertyChanged(() => Link);
            }
        }

        public byte[] Body
        {
            get
            {
                return Entity.Body;
            }

            set
            {
                Entity.Body = value;

                // Going through the State setter rather than _state also raises IsPreviewVisible.
                // A null body resets the state to Unloaded even if a load was in progress.
                if (value != null)
                {
                    State = SupportFileDecorState.Loaded;
                }
                else
                {
                    State = SupportFileDecorState.Unloaded;
                }
                RaisePropertyChanged(() => Body);
            }
        }

        /// <summary>
        /// Compares the lower-cased extension without a dot, so "JPG" or "Png" count as images
        /// while ".jpg" or "gif" do not. An extension without a value is never an image.
        /// </summary>
        public bool IsImage => Ext.HasValue() && 
            (Ext.ToLower() == "jpg" || Ext.ToLower() == "png" || Ext.ToLower() == "jpeg");

        /// <summary>
        /// An image is previewed while it is Loading or Loaded. A jpg whose State is Unloaded hides
        /// the preview until its body arrives or Loading is set.
        /// </summary>
        public bool IsPreviewVisible => IsImage && (State == SupportFileDecorState.Loaded || State == SupportFileDecorState.Loading);
    }
}
