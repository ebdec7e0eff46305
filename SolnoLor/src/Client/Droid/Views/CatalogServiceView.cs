/*
 * Provides a JavaScript bridge that reports when page HTML appears to hold real content, and a
 * catalog service fragment whose description collapses to five lines behind a toggle that shows
 * all of it. The bridge only raises its event; who listens to it is decided elsewhere. In the
 * fragment, the layout-change handler decides whether the toggle is visible. The click handler
 * flips a textExpanded flag that the layout handler reads, so both handlers must use the same
 * five-line limit.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Interop;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// Derives from Java.Lang.Object so that an instance can be exposed to Java and to WebView
    /// script.
    /// </summary>
    public class TrickJSInterface : global::Java.Lang.Object
    {
        /// <summary>
        /// Only ever raised with true, so listeners learn only that content has arrived, never that
        /// it is missing.
        /// </summary>
        public event System.EventHandler<bool> MayHideIndicator;

        /// <summary>
        /// The Export name is the method name that page script calls, and the JavascriptInterface
        /// attribute makes it callable from script.
        /// </summary>
        [ExportAttribute("processHTML"), global::Android.Webkit.JavascriptInterface()]
        public void processHTML(global::Java.Lang.String value)
        {
            // A null string from script is ignored and no event is raised.
            var html = value?.ToString();

            if (html != null)
            {
                // This is a plain substring test, so any tag that starts with these letters
                // counts: "<pre" matches "<p" and "<abbr" matches "<a".
                var containsContent = html.Contains("<div") || html.Contains("<p")
                    || html.Contains("<h1") || html.Contains("<h2") || html.Contains("<h3") || html.Contains("<h4")
                    || html.Contains("<a") || html.Contains("<li");

                // A page with a noscript element never raises the event, even when content tags
                // are also present.
                var containsNoscript = html.Contains("<noscript");

                if (containsContent && !containsNoscript && MayHideIndicator != null)
                {
                    MayHideIndicator(this, true);
                }
            }
        }
    }

    /// <summary>
    /// Registered for two host view models; in each it goes into content_frame and onto the back
    /// stack.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogServiceViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogServiceViewModel), AddToBackStack = true, IsCacheableFragment = true)]


    public class CatalogServiceView : BusyCapableMvxFragment<CatalogServiceViewModel>
    {
        /// <summary>
        /// Shared by the layout-change and click handlers, and true while the description shows
        /// every line.
        /// </summary>
        private bool textExpanded = false;

        public override bool ReplaceFragment
        {
            get { return true; }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.FragmentCatalogService, null);
            // A new view starts collapsed, also when the cached fragment builds it again.
            textExpanded = false;
            HasOptionsMenu = true;
            var collapsedTextView = view.FindViewById<TextView>(Resource.Id.service_text_description);
            var expandButton = view.FindViewById<LinearLayout>(Resource.Id.expandButton);
            var arrowImage = view.FindViewById<ImageView>(Resource.Id.arrowimage);
            var expandTextView = view.FindViewById<TextView>(Resource.Id.expandtext);

            // Runs after each layout pass, so LineCount reflects the text as laid out at its
            // current width.
            collapsedTextView.LayoutChange += (o, e) =>
            {
                var collapsedView = o as TextView;
                if (collapsedView != null)
                {
                    // For example, a 4-line description hides the button, while a 7-line one shows
                    // the button and is cut to 5 lines unless expanded.
                    if (collapsedView.LineCount <= 5)
                    {
                        expandButton.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        expandButton.Visibility = ViewStates.Visible;
                        // This runs on every layout change, so an expanded view is left as it is.
                        if (!textExpanded)
                            collapsedView.SetMaxLines(5);
                    }
                }
            };

            expandButton.Click += (o, args) =>
            {
                if (!textExpanded)
                {
                    // A very large limit lets every line show; collapsing restores the same 5
                    // lines that the layout handler applies.
                    collapsedTextView.SetMaxLines(10000);
                    arrowImage.SetImageResource(Resource.Drawable.arrow_up);
                    expandTextView.Text = StringResources.Hide;
                    textExpanded = true;
                }
                else
                {
                    collapsedTextView.SetMaxLines(5);
                    arrowImage.SetImageResource(Resource.Drawable.arrow_down);
                    expandTextView.Text = StringResources.ShowAll;
                    textExpanded = false;
                }
            };
            HasOptionsMenu = true; 
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            // Clearing first leaves only the items from this menu resource.
            menu.Clear();
            inflater.Inflate(Resource.Menu.headsetonly, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.headset:
                    ViewModel.HeadsetCommand.Execute();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
