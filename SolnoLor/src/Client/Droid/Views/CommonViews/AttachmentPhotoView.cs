/*
 * A full-screen dialog that pages through a view model's photo attachments and shows a position
 * counter. It lets the user open the current photo in another app and closes on the back button or
 * a vertical swipe. OnCreateView plugs a TouchImageAdapter into the pager, jumps to the view
 * model's PageIndex, and registers the fragment as the pager's page listener and the swipe
 * layout's completion listener. OnPageSelected keeps PageIndex and the counter in step with the
 * pager, and OnViewPositionChanged fades the layout during a drag. The more button saves the
 * selected photo through SaveFile and passes it to a chooser via a FileProvider URI.
 */
using System;
using System.Diagnostics;
using System.IO;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CheeseBind;
using Com.Liuguangqiang.Swipeback;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.RecyclerView;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Utilities.Helpers;
using AndroidUri = Android.Net.Uri;
using Exception = System.Exception;
namespace SolnoLor.Client.Droid.Views.CommonViews
{
    /// <summary>
    /// Shown in the root host's content frame and added to the back stack. The fragment itself
    /// listens for page changes, swipe progress and swipe completion.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(AttachmentPhotoViewModel),
             AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.common.AttachmentPhotoView")]
    public class AttachmentPhotoView : MvxDialogFragment, Android.Support.V4.View.ViewPager.IOnPageChangeListener, SwipeBackLayout.ISwipeBackListener, 
		SwipeBackLayout.ISwipeBackCompleteListener
    {

        /// <summary>
        /// Hides the base ViewModel behind a typed one, which is null when the bound view model is
        /// of another type.
        /// </summary>
        public new AttachmentPhotoViewModel ViewModel => base.ViewModel as AttachmentPhotoViewModel;

        [BindView(Resource.Id.pager)]
        protected Extensions.PhotoViewPager ViewPager;

        [BindView(Resource.Id.text_image_counter)]
        protected TextView ImageCounter;

        [BindView(Resource.Id.text_image_info)]
        protected TextView ImageInfo;

        [BindView(Resource.Id.progress_loading)]
        protected ProgressBar ProgressBar;

        [BindView(Resource.Id.image_view_src)]
        protected Extensions.PhotoViewer.ScaleImageView ScaleImage;

        [BindView(Resource.Id.main_layout)]
        protected RelativeLayout MainLayout;

        [BindView(Resource.Id.swipe_layout)]
        protected SwipeBackLayout SwipeBackLayout;

        [BindView(Resource.Id.button_back)]
        protected RelativeLayout BackButton;

        [BindView(Resource.Id.button_more)]
        protected ImageView MoreButton;

        [BindView(Resource.Id.layout_preview)]
        protected FrameLayout PreviewLayout;

        [BindView(Resource.Id.toolbar_main)]
        protected Android.Support.V7.Widget.Toolbar Toolbar;

        private TouchImageAdapter _touchImageAdapter;
        /// <summary>
        /// True while the info text and counter are visible and the preview layout is hidden;
        /// OnMainTap flips it.
        /// </summary>
        public bool IsPreview { get; set; } = true;
        private GestureDetector _tapRecognizer;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Window features must be requested before the dialog's content is added, so this call
            // comes before inflation.
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_show_attachment_photo, null);
            Cheeseknife.Bind(this, view);

            // The transparent background and zero dim let the layout's own alpha, changed during a
            // swipe, reveal what lies beneath.
            Dialog .Window .SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            Dialog.Window.SetDimAmount(0);

            _touchImageAdapter = new TouchImageAdapter(Activity, ViewPager, this);
            ViewPager.Adapter = _touchImageAdapter;
            // The page listener is only added afterwards, so OnPageSelected is called by hand to
            // set the counter and PageIndex for the starting page.
            ViewPager.SetCurrentItem(ViewModel.PageIndex, false);
            OnPageSelected(ViewModel.PageIndex);
            ViewPager.AddOnPageChangeListener(this);
            BackButton.Click += (sender, e) => Dismiss();
            MoreButton.Click += (sender, e) =>
            {
                OnPhotoClicked(ViewModel?.SelectedPhoto);
            };

            HasOptionsMenu = true;

            // Re-reads the same view that the BindView field holds. With the pager as scroll child
            // and vertical drag mode, vertical drags on the pager move the whole layout, and a
            // finished swipe dismisses the dialog.
            SwipeBackLayout = view.FindViewById<SwipeBackLayout>(Resource.Id.swipe_layout);
            SwipeBackLayout.SetOnSwipeBackCompleteListener(this);
            SwipeBackLayout.SetScrollChild(ViewPager);
            SwipeBackLayout.SetDragDirectMode(SwipeBackLayout.DragDirectMode.Vertical);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null)
            {

                // Both dimensions fill the parent so the dialog covers the whole screen. This is
                // set in OnStart, after the dialog has been created.
                int width = ViewGroup.LayoutParams.MatchParent;
                int height = ViewGroup.LayoutParams.MatchParent;

                Dialog.Window.SetLayout(width, height);


            }
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }

        public override void OnStop()
        {
            base.OnStop();
        }

        public void OnPageScrollStateChanged(int state) { }

        public void OnPageSelected(int position)
        {
            int numImages = ViewModel?.PhotoContainer?.Attachments?.Count ?? 0;

            // Wraps a position past the end back into range. With 5 attachments, position 7
            // becomes 2 and the counter reads "3 из 5"; position 0 is used as it is.
            if (position > 0)
            {
                position = position % numImages;
            }

            if (ViewModel != null)
            {
                ViewModel.PageIndex = position;
            }

            var current = (position + 1).ToString();
            var total = numImages.ToString();

            if (!string.IsNullOrEmpty(current) && !string.IsNullOrEmpty(total))
            {
                ImageCounter.Text = $"{current} из {total}";
            }

            var photo = ViewModel?.PhotoContainer?.Attachments[position];

        }

        private async void OnPhotoClicked(GibddPhotoDecor photo)
        {
            // Without storage permission, the tap does nothing more.
            if (!await PermissionsCheckHelper.GetInstance().CheckPermissions(PermissionType.Storage))
            {
                return;
            }
            try
            {
                var file = SaveFile(photo);
                if (file != null)
                {
                    // The MIME type is looked up from the file name's extension. If Android's map
                    // does not know it, FileHelper supplies both the extension and the type.
                    var extension = MimeTypeMap.GetFileExtensionFromUrl(photo.FileName);
                    var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
                    if (mimeType == null)
                    {
                        extension = FileHelper.FileExtensionFromFileName(photo.FileName);
                        mimeType = FileHelper.GetMimeType(extension);
                    }

                    AndroidUri uri;

                    // The authority is the package name plus ".fileProvider" and must match the
                    // FileProvider declared for the app. Otherwise this call throws and the catch
                    // below logs the error.
                    uri = FileProvider.GetUriForFile(Activity,
                        $"{Activity.PackageName}.fileProvider", file);

                    var intent = new Intent(Intent.ActionView);
                    intent.SetDataAndType(uri, mimeType);
                    // On API 19 and above, the receiving app is granted read access to the URI so
                    // it can open the file.
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                    {
                        intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                    }

                    intent.AddFlags(ActivityFlags.NewTask);
                    var chooser = Intent.CreateChooser(intent, "Открыть..");
                    Activity.StartActivity(chooser);
                }
            }
            catch (Exception ex)
            {
                // Any failure while saving or launching is only logged, and the user sees no
                // message.
                var st = ex.StackTrace;
                Android.Util.Log.Debug("OrderHistoryAttachmentAdapter.Attachments", ex.Message + "\r\n" + st);
            }

        }

        private Java.IO.File SaveFile(GibddPhotoDecor photo)
        {
            try
            {
                // The camera folder from the app settings is created, with any missing parent
                // folders, the first time it is needed.
                var dir = new Java.IO.File(AppCondition.Instance.Settings.CameraFolder);
                if (!dir.Exists())
                {
                    dir.Mkdirs();
                }

                // A photo without a Base64 body is not written, so the method returns null and
                // OnPhotoClicked opens nothing.
                if (photo.Base64Body != null)
                {
                    var file = new Java.IO.File(dir, photo.FileName);
                    var dirPath = dir.CanonicalPath + Java.IO.File.Separator;
                    // The canonical path must stay inside the camera folder. A file name such as
                    // "../x.jpg" resolves outside it, so the method returns null without writing.
                    if (!file.CanonicalPath.StartsWith(dirPath, StringComparison.Ordinal))
                    {
                        return null;
                    }
                    var stream = new FileStream(file.Path, FileMode.OpenOrCreate);
                    // The body is decoded in one piece and written from the start of the file. A
                    // malformed Base64 string throws, is logged below, and the method returns
                    // null.
                    var bytes = Convert.FromBase64String(photo.Base64Body);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Flush();
                    stream.Close();

                    return file;
                }
            }
            catch (Exception ex)
            {
                var st = ex.StackTrace;
                Android.Util.Log.Debug("OrderHistoryAttachmentAdapter", ex.Message + "\r\n" + st);
            }

            return null;
        }
        

        public void OnSwipeCompleted()
        {
            Dismiss();
        }

        public void OnViewPositionChanged(float p0, float p1)
        {
            Resources.GetDimensionPixelSize(Resource.Dimension.image_spacing);

            // Alpha falls 1.5 times as fast as the second argument grows and is floored at 0. A
            // value of 0.4 gives 0.4, and any value from about 0.67 upward gives 0, so the layout
            // becomes fully transparent.
            var whiteness = 1.0f - p1 * 1.5f;
            whiteness = whiteness < 0 ? 0 : whiteness;

            if (MainLayout != null)
            {
                MainLayout.Alpha = whiteness;
            }
        }

        public void OnMainTap(MotionEvent e)
        {
            // Each tap swaps which group is visible and fades both over 300 ms. In preview mode
            // the preview layout appears and the info text and counter vanish; the next tap
            // reverses this.
            if (IsPreview)
            {
                ObjectAnimator.OfFloat(PreviewLayout, "alpha", 1).SetDuration(300).Start();
                ObjectAnimator.OfFloat(ImageInfo, "alpha", 0).SetDuration(300).Start();
                ObjectAnimator.OfFloat(ImageCounter, "alpha", 0).SetDuration(300).Start();
                IsPreview = false;
            }
            else
            {
                ObjectAnimator.OfFloat(PreviewLayout, "alpha", 0).SetDuration(300).Start();
                ObjectAnimator.OfFloat(ImageInfo, "alpha", 1).SetDuration(300).Start();
                ObjectAnimator.OfFloat(ImageCounter, "alpha", 1).SetDuration(300).Start();

                IsPreview = true;
            }
        }
    }
}
