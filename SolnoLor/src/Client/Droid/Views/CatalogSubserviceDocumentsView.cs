/*
 * Shows a service's documents in two tabs, one for documents to prepare and one for result
 * documents, each an MvxLinearLayout filled by binding from the view model. OnCreateView builds
 * the tabs, caches both lists and their empty-state labels, then subscribes to the view model's
 * PropertyChanged. Each change of Details runs CheckVisibilityDocuments, which wires tap-to-expand
 * on rows and, going by child count, shows either each list or its empty label. Expanding a row
 * animates its slider open; when the animation ends, the enclosing ScrollView scrolls to bring the
 * row to the top.
 */
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions.ClassExts;
using SolnoLor.Client.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// The same fragment is declared for both the RootViewModel and the UnauthorizedHostViewModel
    /// host, cached, and placed in content_frame with a back stack entry.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, IsCacheableFragment = true, ViewModelType = typeof(CatalogSubserviceDocumentsViewModel), AddToBackStack = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, IsCacheableFragment = true, ViewModelType = typeof(CatalogSubserviceDocumentsViewModel), AddToBackStack = true)]
    [Register("solnolor.client.droid.views.CatalogSubserviceDocumentsView")]
    public class CatalogSubserviceDocumentsView : BusyCapableMvxFragment<CatalogSubserviceDocumentsViewModel>
    {
        /// <summary>
        /// List of documents to prepare; its child count decides whether it or the label below is
        /// shown.
        /// </summary>
        private MvxLinearLayout _forPrepareDocumentsLinearLayout;
        private TextView _emptyForPrepareDocumentsTextView;
        private MvxLinearLayout _forResultDocumentsLinearLayout;
        private TextView _emptyForResultDocumentsTextView;
        /// <summary>
        /// Tab host whose two tabs point at the two list layouts by id.
        /// </summary>
        private TabHost _tabs;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Only the binding-inflated layout is returned; the view from the base call is
            // replaced.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.catalogsubservicedocuments_fragment, null);

            _tabs = view.FindViewById<TabHost>(Resource.Id.catalogsubservicedocuments_tabhost);

            // A TabHost taken from a layout by id needs Setup before AddTab can be used.
            _tabs.Setup();

            // The content id names a view inside the TabHost, so the tab shows that list directly.
            var spec = _tabs.NewTabSpec("docsForPrepare");
            spec.SetContent(Resource.Id.catalogsubservicedocuments_doc_list_for_prepare);
            spec.SetIndicator(Utils.GetTabIndicator(_tabs.TabWidget, StringResources.DocsForFeed));
            _tabs.AddTab(spec);

            spec = _tabs.NewTabSpec("docsForResult");
            spec.SetContent(Resource.Id.catalogsubservicedocuments_doc_list_for_result);
            spec.SetIndicator(Utils.GetTabIndicator(_tabs.TabWidget, StringResources.DocsResult));
            _tabs.AddTab(spec);

            _forPrepareDocumentsLinearLayout = view.FindViewById<MvxLinearLayout>(Resource.Id.catalogsubservicedocuments_doc_list_for_prepare);
            _emptyForPrepareDocumentsTextView = view.FindViewById<TextView>(Resource.Id.catalogsubservicedocuments_doc_list_for_prepare_empty);

            _forResultDocumentsLinearLayout = view.FindViewById<MvxLinearLayout>(Resource.Id.catalogsubservicedocuments_doc_list_for_result);
            _emptyForResultDocumentsTextView = view.FindViewById<TextView>(Resource.Id.catalogsubservicedocuments_doc_list_for_result_empty);

            // Removing before adding keeps one subscription when OnCreateView runs again for the
            // cached fragment, so a Details change is handled once.
            ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

            return view;
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a Details change triggers a refresh; other properties are ignored.
            switch (e.PropertyName)
            {
                case nameof(ViewModel.Details):
                    CheckVisibilityDocuments();
                    break;
            }
        }

        public void CheckVisibilityDocuments()
        {
            // Click handlers are added only to rows not wired before, so a row that is kept across
            // several Details changes keeps a single handler.
            CreateExpandHandlers(_forPrepareDocumentsLinearLayout);
            CreateExpandHandlers(_forResultDocumentsLinearLayout);

            // Example: a prepare list with 0 children shows only its empty label; with 3 children
            // it shows only the list.
            _emptyForPrepareDocumentsTextView.Visibility = _forPrepareDocumentsLinearLayout.ChildCount == 0 ? ViewStates.Visible : ViewStates.Gone;
            _forPrepareDocumentsLinearLayout.Visibility = _forPrepareDocumentsLinearLayout.ChildCount != 0 ? ViewStates.Visible : ViewStates.Gone;

            _emptyForResultDocumentsTextView.Visibility = _forResultDocumentsLinearLayout.ChildCount == 0 ? ViewStates.Visible : ViewStates.Gone;
            _forResultDocumentsLinearLayout.Visibility = _forResultDocumentsLinearLayout.ChildCount != 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Runs after a row's slider finishes expanding; it does nothing if the sender is not a
        /// View.
        /// </summary>
        private void OnSliderAnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            if (sender is View v)
            {
                var findedScroll = v.FindParentByType<ScrollView>();
                // The ?. operator skips the scroll when no ScrollView is found.
                findedScroll?.Let(scroll =>
                {
                    v.Invalidate();
                    var root = v.RootView;
                    var locationOfViewInWindow = new int[2];
                    // GetLocationInWindow fills [x, y]; only index 1, the y value, is used below.
                    v.GetLocationInWindow(locationOfViewInWindow);
                    var locationOfRootViewInWindow = new int[2];
                    scroll.GetLocationInWindow(locationOfRootViewInWindow);

                    // Vertical distance from the ScrollView to the row, both in window coordinates,
                    // plus the current scroll, used as the scroll target. Example: row at y=900,
                    // ScrollView at y=80 and not yet scrolled gives 820.
                    var offset = scroll.ScrollY + locationOfViewInWindow[1] - locationOfRootViewInWindow[1];

                    scroll.SmoothScrollTo(0, offset);
                });
            }
        }

        /// <summary>
        /// Walks rows by index up to the item count of the bound source and stops at the first
        /// index with no child view yet. Example: 5 items with 3 inflated children handles rows 0
        /// to 2 and returns.
        /// </summary>
        private void CreateExpandHandlers(MvxLinearLayout linearLayout)
        {
            for (int i = 0; i < linearLayout.ItemsSource.Count(); i++)
            {
                var s = linearLayout.GetChildAt(i);
                if (s == null)
                {
                    return;
                }

                var header = s.FindViewById<RelativeLayout>(Resource.Id.catalogsubservicedocuments_item_relative_layout);
                // A non-null Tag marks a header that already has its Click handler, so it is
                // skipped.
                if (header.Tag != null)
                {
                    continue;
                }
                header.Tag = true;
                var sliderLayout = s.FindViewById<LinearLayout>(Resource.Id.catalogsubservicedocuments_item_slider);
                var arrowImage = s.FindViewById<ImageView>(Resource.Id.catalogsubservicedocuments_item_arrow);
                var docType = s.FindViewById<TextView>(Resource.Id.catalogsubservicedocuments_item_doctype);
                var amount = s.FindViewById<TextView>(Resource.Id.catalogsubservicedocuments_item_amount);
                var webView = s.FindViewById<TextView>(Resource.Id.catalogsubservicedocuments_item_web_view);
                var bottomLine = s.FindViewById<View>(Resource.Id.catalogsubservicedocuments_bottom_line);
                header.Click += (o, args) =>
                {
                    // A Gone slider is collapsed, so the tap expands it and points the arrow down;
                    // otherwise it collapses and the arrow points left.
                    if (sliderLayout.Visibility == ViewStates.Gone)
                    {
                        // The divider is hidden only when doc type and web text are empty and
                        // amount reads "0"; any other combination shows it.
                        bottomLine.Visibility = string.Equals(docType.Text, "") && string.Equals(amount.Text, "0") &&
                            string.Equals(webView.Text, "") ? ViewStates.Gone : ViewStates.Visible;
                        sliderLayout.Expand(ParentActivity);
                        arrowImage.SetImageResource(Resource.Drawable.arrow_down);
                        // The scroll adjustment waits for the expand animation to end, when the
                        // row's final position is known.
                        sliderLayout.AnimationEnd += OnSliderAnimationEnd;
                    }
                    else
                    {
                        sliderLayout.Collapse(ParentActivity);
                        arrowImage.SetImageResource(Resource.Drawable.arrow_left);
                    }
                };
            }
        }
    }
}
