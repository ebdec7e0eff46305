/*
 * Shows the avatar bytes held by AvatarEditViewModel in a zoomable ScaleImageView and saves what
 * the view currently displays. The decoded bitmap is owned through ImageBitmap, which recycles the
 * previous one on each replacement and on destroy. Zoom is allowed only while the view model's
 * IsNew is true. Both image and zoom are refreshed on data load and on matching property changes.
 * The toolbar is hidden while the fragment is resumed and shown again when it is destroyed.
 */
using System;
using System.ComponentModel;
using System.IO;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using SolnoLor.Client.Droid.Extensions.PhotoViewer;

namespace SolnoLor.Client.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(AvatarEditViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.profile.AvatarEditView")]
    public class AvatarEditView : BusyCapableMvxFragment<AvatarEditViewModel>
    {
        [BindView(Resource.Id.photo_edit_field)]
        public ScaleImageView AvatarImage;

        [BindView(Resource.Id.btn_save)]
        public TextView SaveCommandText;

        private Bitmap _imageBitmap;

        public override bool DisableActivitySaveInstanceState => true;

        /// <summary>
        /// Assigning a new bitmap, or null, recycles the one held before, so a replaced bitmap must
        /// not be drawn afterwards.
        /// </summary>
        private Bitmap ImageBitmap
        {
            get { return _imageBitmap; }
            set
            {
                _imageBitmap?.Recycle();
                _imageBitmap = null;
                _imageBitmap = value;
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the view model's chooser task is of another type.
        /// </summary>
        private Plugins.CustomMvxPictureChooserTask Chooser => (Plugins.CustomMvxPictureChooserTask)ViewModel._chooserTask;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = this.BindingInflate(Resource.Layout.avatar_edit, null);

            Cheeseknife.Bind(this, view);

            SaveCommandText.Click += (sender, args) =>
            {
                OnSaveCommandClick();
            };

            // Sets the initial state from whatever the view model holds now; the data-loaded
            // handler applies it again once loading finishes.
            AvatarImage.ForceZoom = true;
            SetZoom();
            SetAvatarImage();



            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            ViewModel.OnDataLoaded += ViewModelOnOnDataLoaded;
        }

        private void ViewModelOnOnDataLoaded(object sender, EventArgs e)
        {
            SetAvatarImage();
            SetZoom();
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Case labels must match the view model's property names exactly.
                case "Avatar":
                    SetAvatarImage();
                    break;
                case "IsNew":
                    SetZoom();
                    break;
            }
        }

        private void SetAvatarImage()
        {
            if (ViewModel?.Avatar != null)
            {
                // Decodes the whole byte array, and the new bitmap replaces and recycles the
                // previous one.
                ImageBitmap = BitmapFactory.DecodeByteArray(ViewModel.Avatar, 0, ViewModel.Avatar.Length);
                AvatarImage.SetImageBitmap(ImageBitmap);
            }
        }
        private void SetZoom()
        {
            AvatarImage.IsZoom = ViewModel.IsNew;
        }

        private void OnSaveCommandClick()
        {
            // The drawing cache holds the view as rendered, so the saved image is the visible
            // zoomed and panned area at the view's size, not the original bytes. The cache is
            // compressed as JPEG at quality 90, and the resulting byte array becomes the
            // SaveCommand parameter.
            AvatarImage.DrawingCacheEnabled = true;
            Bitmap bitmap = AvatarImage.DrawingCache;
            using (MemoryStream stream = new MemoryStream())
            {
                byte[] imageBytes = null;
                ViewModel.ShowIndicator(StringResources.Processing);
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 90, stream);
                ViewModel.HideIndicator();
                imageBytes = stream.ToArray();
                ViewModel.SaveCommand.Execute(imageBytes);
            }

            // Turning the cache off releases it once the bytes have been taken.
            AvatarImage.DrawingCacheEnabled = false;
        }

        public override void OnResume()
        {
            ParentActivity.Toolbar.Visibility = ViewStates.Gone;
            base.OnResume();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Restores the toolbar hidden in OnResume, then releases the bitmap, clears the image
            // and detaches the view model handlers.
            ParentActivity.Toolbar.Visibility = ViewStates.Visible;
            ImageBitmap = null;
            AvatarImage.SetImageDrawable(null);
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            ViewModel.OnDataLoaded -= ViewModelOnOnDataLoaded;
        }
    }
}
