/*
 * Runs a four-slide first-usage tutorial as a full-screen activity with a pager, a round-rectangle
 * page indicator and a close button. OnCreate builds one Bundle per slide and hands each one, with
 * the view model's LoginCommand, to the fragment adapter. It then binds the adapter to the pager
 * and styles the indicator. Page changes reach OnPageSelected, which hides the close button,
 * indicator and white strip on the last slide. Closing the tutorial finishes the activity and runs
 * LoginCommand, and NoHistory keeps the activity out of the back stack once the user leaves it.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Plugin.Settings.Abstractions;
using SolnoLor.Business.Droid.Extensions;
using SolnoLor.Business.Droid.Extensions.PageIndicator;
using static SolnoLor.Business.Droid.Utils;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Entities;
using System;
using System.Windows.Input;
using Android.Support.V4.View;

using Com.Tinkoff.Decoro.Watchers;
using Com.Tinkoff.Decoro.Parser;
using Android.Text;
using Android.Support.V4.Content;
using Android.Graphics;
using Android.OS;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.About
{
    [Activity(Name = "solnolor.business.droid.views.about.FirstUsageTutorialView", Theme = "@style/Theme.Splash", NoHistory = true)]
    class FirstUsageTutorialView : BusyCapableView, ViewPager.IOnPageChangeListener
    {
        /// <summary>
        /// Holds the slide pages in the order AddFragment is called, so the pager shows them at
        /// indexes 0 to 3.
        /// </summary>
        FirstUsageTutorialFragmentPagerAdapter _fragmentAdapter;
        ViewPager _pager;

        RoundRectanglePageIndicator _pageIndicator;
        ImageView _closeButton;
        View _white_space;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FirstUsageTutorialContent);

            _pager = FindViewById<ViewPager>(Resource.Id.tutorial_pager);
            _pageIndicator = FindViewById<RoundRectanglePageIndicator>(Resource.Id.pageIndicatorUsageTutorial);
            _closeButton = FindViewById<ImageView>(Resource.Id.closeButton);
            _white_space = FindViewById<View>(Resource.Id.whiteView);

            _closeButton.Click += _closeButton_Click;

            // Each slide bundle pairs a drawable id under "slide_draw_id" with an "is_end" flag,
            // and only the fourth slide sets is_end to true.
            Bundle slideOneBundle = new Bundle();
            slideOneBundle.PutInt("slide_draw_id", Resource.Drawable.tutorial_slide_one);
            slideOneBundle.PutBoolean("is_end", false);

            Bundle slideTwoBundle = new Bundle();
            slideTwoBundle.PutInt("slide_draw_id", Resource.Drawable.tutorial_slide_two);
            slideTwoBundle.PutBoolean("is_end", false);

            Bundle slideThreeBundle = new Bundle();
            slideThreeBundle.PutInt("slide_draw_id", Resource.Drawable.tutorial_slide_three);
            slideThreeBundle.PutBoolean("is_end", false);

            Bundle slideFourBundle = new Bundle();
            slideFourBundle.PutInt("slide_draw_id", Resource.Drawable.tutorial_slide_four);
            slideFourBundle.PutBoolean("is_end", true);


            _fragmentAdapter = new FirstUsageTutorialFragmentPagerAdapter(this, this.SupportFragmentManager);
            // The as-cast requires ViewModel to be a FirstUsageTutorialViewModel; any other type
            // gives null, and reading LoginCommand then throws. All four slides share this one
            // command instance.
            ICommand loginCommand = (ViewModel as FirstUsageTutorialViewModel).LoginCommand;
            _fragmentAdapter.AddFragment(slideOneBundle, loginCommand);
            _fragmentAdapter.AddFragment(slideTwoBundle, loginCommand);
            _fragmentAdapter.AddFragment(slideThreeBundle, loginCommand);
            _fragmentAdapter.AddFragment(slideFourBundle, loginCommand);
            // The adapter is assigned only after all four pages are added, so the pager sees the
            // full page count when it first binds.
            _pager.Adapter = _fragmentAdapter;

            _pageIndicator.SetPageColor(new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.firstUsageTutorialViewIndicatorFillColor)));
            _pageIndicator.SetFillColor(new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.firstUsageTutorialViewIndicatorSelectedFillColor)));
            _pageIndicator.SetStrokeColor(new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.accentTransparent)));

            float _unselectedCircleRadius = Resources.GetDimension(Resource.Dimension.indicatorCircleRadius);
            // One base size drives the indicator: the small width dimension is doubled to give the
            // stroke width and corner radius, and doubled again to give the expanded width and
            // height. A dimension of 4 px therefore gives 8 px and 16 px.
            float radius = Resources.GetDimension(Resource.Dimension.indicatorRRectWidthSmall) * 2;
            _pageIndicator.SetStrokeWidth(radius);
            _pageIndicator.SetViewPager(_pager);
            // OnPageSelected is reached only through this registration on the indicator, because
            // the class adds no listener to the pager itself.
            _pageIndicator.SetOnPageChangeListener(this);

            // roundRect radii X and Y
            _pageIndicator.SetRadius(radius);
            // rectangle width when it is fully expanded
            _pageIndicator.SetWidth(radius * 2);
            // rectangle height when it is fully expanded
            _pageIndicator.SetHeight(radius * 2);
            _pageIndicator.DecRadius = 1.5f;

            // ActionBar is null when the theme gives no action bar, so Hide is called only when
            // one exists.
            if (ActionBar != null)
            {
                ActionBar.Hide();
            }
        }
        
        

        private void _closeButton_Click(object sender, EventArgs e)
        {
            // Finish only asks for the activity to close, so the login command on the next line
            // still runs in this handler.
            this.Finish();
            (ViewModel as FirstUsageTutorialViewModel).LoginCommand.Execute(null);
        }

        public void OnPageScrollStateChanged(int state)
        {
            
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            
        }

        public void OnPageSelected(int position)
        {
            // Indexes 0 to 2 keep the controls visible. Index 3, the is_end slide, gives false and
            // hides the close button, the indicator and the white strip.
            bool visible = position <= 2;
            Utils.SetBooleanVisibility(_closeButton, visible);
            Utils.SetBooleanVisibility(_pageIndicator, visible);
            Utils.SetBooleanVisibility(_white_space, visible);
        }
    }
}
