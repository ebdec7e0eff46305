/*
 * Makes the first tab of a services pager report the height its content needs, so the pager can be
 * sized to fit. The fragment takes its view model from the ServicesView in content_frame and finds
 * the pager through its parent fragment's view. On each global layout, while
 * ServicesView.TabsPageTransformer is settled on a page, it stores this tab's height in slot 0 of
 * DesiredHeights and resizes the pager when tab 0 is selected.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;

namespace SolnoLor.Client.Droid.Views.Service
{
    public class FeedTabFragment : MvxFragment, ViewTreeObserver.IOnGlobalLayoutListener
    {
        [BindView(Resource.Id.feedLinearLayout)]
        MvxLinearLayout _feedLinearLayout;
        private int _defaultSize;
        Android.Support.V4.View.ViewPager _pager;

        public int DesiredHeight
        {
            get
            {
                // Measures the content at the pager's exact width, with the height capped at 1500
                // pixels.
                View?.Measure(View.MeasureSpec.MakeMeasureSpec(_pager.Width, MeasureSpecMode.Exactly),
                    View.MeasureSpec.MakeMeasureSpec(1500, MeasureSpecMode.AtMost));

                var measuredHeight = View?.MeasuredHeight ?? 0;
                Android.Util.Log.Info("feedTab", $"measuredHeight {measuredHeight}");
                // Results at or below the action bar height fall back to it; for example, with a
                // default of 112 a measured 90 gives 112.
                if(measuredHeight <= _defaultSize)
                    return _defaultSize;

                return measuredHeight;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = base.OnCreateView(inflater, container, savedInstanceState);

            var parent = Activity.SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) as ServicesView;

            if (parent != null)
            {
                ViewModel = parent.ViewModel;
            }

            result = this.BindingInflate(Resource.Layout.view_service_tab_feed, null);

            Cheeseknife.Bind(this, result);

            _defaultSize = Context.Resources.GetDimensionPixelSize(Resource.Dimension.abc_action_bar_default_height_material);

            var viewModel = ViewModel as SolnoLor.Common.ViewModels.ServicesViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += OnPropChanged;
            }

            _pager = ParentFragment?.View?.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.feed_services_view_pager);

            // Every layout pass of this view calls OnGlobalLayout, which re-measures the content.
            result.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            return result;
        }

        void OnPropChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(SolnoLor.Common.ViewModels.ServicesViewModel.Feeds):

                    break;
            }
        }

        public void OnGlobalLayout()
        {
            if (ServicesView.TabsPageTransformer != null)
            {
                // Runs only when the transformer position is exactly 0, 1 or -1, so no measuring
                // happens while a page is partway through a swipe.
                if (ServicesView.TabsPageTransformer.Position == 0f || ServicesView.TabsPageTransformer.Position == 1f
                    || ServicesView.TabsPageTransformer.Position == -1f)
                {
                    var desiredFeedHeight = DesiredHeight;
                    ServicesView.TabsPageTransformer.DesiredHeights[0] = desiredFeedHeight;

                    if (ServicesView.TabsPageTransformer.SelectedIndex == 0)
                    {
                        var lp = _pager.LayoutParameters;
                        // Layout parameters are set only when the height changes, because applying
                        // them starts another layout pass and would otherwise call this method
                        // again without end.
                        if (lp.Height != desiredFeedHeight)
                        {
                            lp.Height = desiredFeedHeight;
                            _pager.LayoutParameters = lp;
                        }
                    }
                }
            }
        }
    }
}
