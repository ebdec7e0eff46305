/*
 * Shows the profile avatar in a zoomable image view and saves whatever that view is currently
 * drawing. On creation it decodes the view model's Avatar bytes if they are present. If the view
 * model's data is not loaded yet, it subscribes to later Avatar and IsNew changes, and it wires
 * the save control. Saving reads the image view's drawing cache, which holds the current zoomed
 * and panned picture rather than the original bytes. It compresses that picture to JPEG and passes
 * the bytes to the view model's SaveCommand. The toolbar is hidden while the fragment is resumed;
 * OnDestroy shows it again and releases the decoded bitmap.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Core.ViewModels;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.PhotoViewer;
using SolnoLor.Business.Droid.Plugins;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Profile;
using MvvmCross.Droid.Shared.Attributes;

namespace SolnoLor.Business.Droid.Views.Profile
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, ViewModelType = typeof(AvatarEditViewModel),
        AddToBackStack = true, IsCacheableFragment = true)]

	public class AvatarEditView : BusyCapableMvxFragment<AvatarEditViewModel>
    {
        private Bitmap _imageBitmap;

        /// <summary>
        /// The setter recycles the previous bitmap before keeping the new one, so native memory is
        /// freed on each replacement. Assigning null, as OnDestroy does, just releases the current
        /// bitmap.
        /// </summary>
        private Bitmap ImageBitmap
        {
            get => _imageBitmap;
            set
            {
                _imageBitmap?.Recycle();
                _imageBitmap = null;
                _imageBitmap = value;
            }
        }

		/// <summary>
		/// Casts the view model's chooser task to the custom type; a task of any other type makes
		/// this getter throw InvalidCastException.
		/// </summary>
		private CustomMvxPictureChooserTask Chooser { get => (CustomMvxPictureChooserTask)base.ViewModel._chooserTask; }

		[BindView(Resource.Id.cover_photo_image)]
		public ScaleImageView AvatarImage;

		[BindView(Resource.Id.saveMenuItem)]
		public TextView SaveCommand;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The layout is inflated here and returned as the fragment's view; the view built by
            // the base call above is discarded.
            var view = this.BindingInflate(Resource.Layout.cover_photo, null);

			// Fills the BindView fields AvatarImage and SaveCommand from the inflated view, so it
			// must run before they are used below.
			Cheeseknife.Bind(this, view);

			AvatarImage.ForceZoom = true;

            if (ViewModel != null)
            {
                if (ViewModel.Avatar != null)
				{
					ImageBitmap = BitmapFactory.DecodeByteArray(ViewModel.Avatar, 0, ViewModel.Avatar.Length);
					AvatarImage.SetImageBitmap(ImageBitmap);
                }

                SaveCommand.Click += (sender, e) =>
				{
					// Runs on the UI thread, since the work touches the view and its drawing
					// cache.
					OnSaveCommandClick();
				};

				// The listener is only attached when data is still loading; an avatar that was
				// already loaded was decoded above instead. Each Avatar change decodes the new
				// bytes through ImageBitmap, which recycles the old bitmap, and IsNew becoming
				// true turns zoom on.
				if (!ViewModel.IsDataLoaded)
                    ViewModel.PropertyChanged +=
                        (sender, e) =>
                        {
                            switch (e.PropertyName)
                            {
                                case nameof(ViewModel.Avatar):
									ImageBitmap = BitmapFactory.DecodeByteArray(ViewModel.Avatar, 0, ViewModel.Avatar.Length);
									AvatarImage.SetImageBitmap(ImageBitmap);
                                    break;
                                case nameof(ViewModel.IsNew):
                                    if (ViewModel.IsNew)
                                        AvatarImage.IsZoom = true;
                                    break;
                            }
                        };

				// For an existing avatar, zoom starts off; a new one keeps the zoom state set
				// through ForceZoom and the IsNew handler.
				if (!ViewModel.IsNew)
				{
					AvatarImage.IsZoom = false;
				}
			}

			return view;
        }

		private void OnSaveCommandClick()
		{
			// With the cache enabled, DrawingCache returns a bitmap of what the view renders, so
			// the saved image is the visible crop.
			AvatarImage.DrawingCacheEnabled = true;

			var bitmap = AvatarImage.DrawingCache;

			using (var stream = new MemoryStream())
			{
				byte[] data = null;

				this.ViewModel.ShowIndicator(StringResources.Loading);
				// The quality argument is 90 on the 0 to 100 JPEG scale; the loading indicator is
				// shown only around the compression.
				bitmap.Compress(Bitmap.CompressFormat.Jpeg, 90, stream);
				this.ViewModel.HideIndicator();

				data = stream.ToArray();
				ViewModel.SaveCommand.Execute(data);
			}
			// Turning the cache off after the bytes are copied lets the view drop its cached
			// bitmap.
			AvatarImage.DrawingCacheEnabled = false;
		}

		public override void OnStart()
		{
			base.OnStart();
		}

		public override void OnResume()
		{
			// The toolbar is hidden every time the fragment resumes and is restored only in
			// OnDestroy.
			ParentActivity.Toolbar.Visibility = ViewStates.Gone;
			base.OnResume();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			ParentActivity.Toolbar.Visibility = ViewStates.Visible;

			// Setting null goes through the property setter, which recycles the decoded bitmap;
			// the image view is then cleared.
			ImageBitmap = null;

			AvatarImage.SetImageDrawable(null);
		}

        public override bool OnBackPressed()
        {
            return base.OnBackPressed();
        }
    }
}
