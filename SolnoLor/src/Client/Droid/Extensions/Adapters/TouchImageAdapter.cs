/*
 * Pages through photos taken from the PhotoContainer that the MvvmCross container resolves,
 * keeping a reference to its Attachments list. Each page decodes one photo's Base64Body into a
 * bitmap and shows it in a ScaleImageView. A single tap on the image goes to the parent view's
 * OnMainTap. With two or more photos, Count is int.MaxValue and InstantiateItem wraps positions by
 * the photo count, so paging seems endless. Each created view is recorded in _attachViews under
 * its photo, and DestroyItem removes a page's view from the container.
 */
using System.Collections.Generic;
using System;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Com.Liuguangqiang.Swipeback;
using MvvmCross.Platform;
using SolnoLor.Client.Droid.Extensions.PhotoViewer;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.CommonViews;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class TouchImageAdapter : PagerAdapter
    {
        private static readonly SwipeBackLayout.DragEdge DefaultDragEdge = SwipeBackLayout.DragEdge.Left;
        private readonly Context _context;
        private readonly PhotoViewPager _viewPager;
        private readonly Dictionary<GibddPhotoDecor, View> _attachViews = new Dictionary<GibddPhotoDecor, View>();
        private readonly List<GibddPhotoDecor> _images;
        private ScaleImageView _img;
        private GibddPhotoDecor _item;
        private readonly AttachmentPhotoView _parentView;

        public TouchImageAdapter(Context context, PhotoViewPager viewPager, AttachmentPhotoView parentView)
        {
            _context = context;
            _viewPager = viewPager;
            // The container is resolved once, at construction. Photos added to that same list
            // later still show, but a new list assigned to Attachments does not.
            var photoCont = Mvx.Resolve < PhotoContainer>();
            _parentView = parentView;
            _images = photoCont.Attachments;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (_images != null)
            {
                // With 3 photos, pager position 7 maps to photo 1.
                position %= _images?.Count ?? 0;
            }
            var view = (_context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater)?.Inflate(Resource.Layout.viewpager_view, container, false);
            if (view != null)
            {
                _img = view.FindViewById<ScaleImageView>(Resource.Id.photo);
                // _img and _item are overwritten for each page created. They hold the most
                // recently created page, which the pager may create ahead of the visible one.
                _img.OnSingleTap = _parentView.OnMainTap;
                var progressBar = view.FindViewById<ProgressBar>(Resource.Id.photo_progress);
                var background = view.FindViewById<FrameLayout>(Resource.Id.photo_background);
                var photo = _images[position];
                _item = photo;
                {
                    // Decoding happens right here on the calling thread, so the progress bar is
                    // hidden at once.
                    progressBar?.SetBooleanVisibility(false);

                    var imageBytes = Convert.FromBase64String(photo.Base64Body);
                    var bitmap = BitmapFactory.DecodeByteArray(imageBytes, 0,
                        imageBytes.Length);
                    _img.SetImageBitmap(bitmap);
                }
                // Because positions wrap, one photo can back several pages. The dictionary keeps
                // only the last view made for it.
                _attachViews[photo] = view;
                ((ViewPager) container).AddView(view, 0);
            }
            return view;
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            // InstantiateItem returns the page view itself as its key object, so a plain reference
            // comparison matches them.
            return view == @object;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            container.RemoveView((View)@object);
        }

        public override int Count
        {
            get
            {
                // No photos give no pages and a single photo gets exactly one page. Any other
                // count makes the pager practically endless, with InstantiateItem wrapping positions.
                if (_images == null || _images.Count == 0)
                {
                    return 0;
                }
                if (_images != null && _images.Count == 1)
                {
                    return 1;
                }
                return int.MaxValue;
            }
        }
    }
}
