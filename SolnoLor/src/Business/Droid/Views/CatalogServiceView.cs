/*
 * Shows a catalog service in a cached back-stack fragment and lets the user expand or collapse its
 * info text. After each layout pass, a handler on the text view decides whether the expand control
 * appears and caps the text at five lines. The click handler on that control switches between full
 * and five-line display and updates the arrow and label. Both handlers share the textExpanded
 * flag.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using Android.Widget;
using SolnoLor.Common;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Either host view model can place this fragment in content_frame, and both registrations use
    /// the same back-stack and caching settings.
    /// </summary>
    [MvxFragmentAttribute(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogServiceViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragmentAttribute(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogServiceViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class CatalogServiceView : BusyCapableMvxFragment<CatalogServiceViewModel>
    {
        public override bool ReplaceFragment => true;

        /// <summary>
        /// Read by the layout handler so that a relayout does not collapse text the user has
        /// expanded.
        /// </summary>
        bool textExpanded = false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.ServiceFragment, null);
            // A new view starts collapsed, also when the cached fragment builds it again.
            textExpanded = false;

            TextView collapsedTextView = view.FindViewById<TextView>(Resource.Id.infoText);
            LinearLayout expandButton = view.FindViewById<LinearLayout>(Resource.Id.expandingVariant);
            ImageView arrowImage = view.FindViewById<ImageView>(Resource.Id.arrow);
            TextView expandTextView = view.FindViewById<TextView>(Resource.Id.expand_text);

            // Runs after each layout, when LineCount matches the current text. For example, 8
            // lines shows the button and caps the display at 5 lines while collapsed, and 3 lines
            // hides the button.
            collapsedTextView.LayoutChange += (o, e) =>
            {
                if (o is TextView && collapsedTextView.LineCount <= 5)
                {
                    expandButton.Visibility = ViewStates.Gone;
                }
                else if (o is TextView && collapsedTextView.LineCount > 5)
                {
                    expandButton.Visibility = ViewStates.Visible;
                    if (!textExpanded)
                        ((TextView) o).SetMaxLines(5);
                }
            };

            expandButton.Click += (o, args) =>
            {
                if (textExpanded == false)
                {
                    // 10000 lines acts as no practical limit, so the whole text shows.
                    collapsedTextView.SetMaxLines(10000);
                    arrowImage.SetImageResource(Resource.Drawable.icSectUp);
                    expandTextView.Text = StringResources.Hide;
                    textExpanded = true;

                }
                else
                {
                    collapsedTextView.SetMaxLines(5);
                    arrowImage.SetImageResource(Resource.Drawable.icSectDown);
                    expandTextView.Text = StringResources.ShowAll;
                    textExpanded = false;
                }
            };

            HasOptionsMenu = true;
            return view;
        }
    }
}
