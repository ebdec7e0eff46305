/*
 * Shows one page of a first-use tutorial. The page's picture is loaded by Glide from a drawable
 * resource id passed in the fragment arguments, and its previous and next buttons move an
 * enclosing FirstUsageViewPager. OnCreateView finds the views and tags the buttons. OnViewCreated
 * then attaches click handlers, and OnDestroyView and OnDestroy detach them again. The page whose
 * slideNumber argument is 4 also shows a login button that jumps the pager to item 4. A static
 * helper decodes a drawable into a Bitmap and retries with coarser sampling when memory runs out.
 */
using Android.Graphics;
using Android.Widget;
using EntryBindingLib;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Common;
using SolnoLor.Client.Droid.Views.Support;
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using CheeseBind;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Resource.Bitmap;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using Environment = Android.OS.Environment;
using Android.Content;
using Android.Net;
using Android.Provider;
using Java.IO;
using Java.Lang;
using File = Java.IO.File;
using Uri = Android.Net.Uri;
using Android.Support.V7.App;
using Android.Util;
using Android.Webkit;
using Android.Support.V4.Content.PM;
using Android.App;
using Android.Runtime;
using Com.Bumptech.Glide.Load.Engine;

namespace SolnoLor.Client.Droid.Views.About {
[Register ("solnolor.client.droid.views.about.FirstUsageTutorialPageFragment")]
    public class FirstUsageTutorialPageFragment : MvxFragment {
        /// <summary>
        /// Found only on the slide whose slideNumber is 4 and left null on every other page; the
        /// null checks in the event methods rely on that.
        /// </summary>
        private Button _loginButton;
        /// <summary>
        /// Tag values that let the shared ButtonOnClick tell the two buttons apart; OnCreateView
        /// sets them and ButtonOnClick compares them as strings.
        /// </summary>
        private const string PREV_BUTTON = "PrevButton";
        private const string NEXT_BUTTON = "NextButton";

        /// <summary>
        /// Both are set in OnCreateView and then used by OnViewCreated and the destroy methods to
        /// attach and detach the click handler.
        /// </summary>
        public View PrevButton { get; set; }
        public View NextButton { get; set; }
        public LoginViewModel LoginVm { get; set; }
        /// <summary>
        /// Assigned from outside this class; while it is null, button clicks do nothing because
        /// every pager call uses ?.
        /// </summary>
        public FirstUsageViewPager ParentViewPager { get; set; }
        public LoginView LoginView { get; set; }

        private string TAG = nameof(FirstUsageTutorialPageFragment);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var root = inflater.Inflate(Resource.Layout.view_first_usage_tutorial_content, container, false);

            var imgView = root.FindViewById<ImageView>(Resource.Id.imgViewFirstUsageDescription);
            // Drawable id for the slide picture; Bundle.GetInt yields 0 when the key is absent.
            var resourse = Arguments.GetInt("slide_draw_id");

            // Glide loads the resource id into imgView without disk caching, and any exception it
            // throws is swallowed, so the page still shows its buttons when the picture cannot be
            // loaded.
            try {
                Glide.With(Context as Android.App.Activity)
                    .Load(resourse)
                    .DiskCacheStrategy(DiskCacheStrategy.None)
                    .Into(imgView);
            }
            catch { }

            NextButton = root.FindViewById<View>(Resource.Id.nextButton);
            NextButton.Tag = NEXT_BUTTON;

            // Only the page created with slideNumber 4 gets a visible login button.
            if (Arguments.GetInt("slideNumber") == 4)
            {
                _loginButton = root.FindViewById<Button>(Resource.Id.tourLoginButton);
                Utils.SetBooleanVisibility(_loginButton, true);
            }

            PrevButton = root.FindViewById<View> (Resource.Id.prevButton);
            PrevButton.Tag = PREV_BUTTON;

            return root;
        }

        public static Bitmap LoadBitmapSafety(int resDrId, Context context)
        {
            // Starts at sample size 1, which means full resolution.
            return LoadBitmapSafety(resDrId, 1, context);
        }

        /// <summary>
        /// Пробует загрузить битмап из файла с множителем сэмпла лоадера битмапов
        /// Увеличивает множитель до 5 при возникновении OutOfMemory
        /// </summary>
        /// <param name="resDrId">Ресурс для загрузки</param>
        /// <param name="sampleSize">Множитель сэмпла. Должен быть 1(нет уменьшения качества) или кратным 2 (2, 4, 8..)</param>
        /// <param name="context">Контекст</param>
        /// <returns>Загруженный битмап. В случае OutOfMemory = 5 вернет null </returns>
        private static Bitmap LoadBitmapSafety(int resDrId, int sampleSize, Context context)
        {
            try
            {
                // A larger InSampleSize makes the decoder produce a smaller image that needs less
                // memory.
                var options = new BitmapFactory.Options
                {
                    InSampleSize = sampleSize
                };

                return BitmapFactory.DecodeResource(context.Resources, resDrId, options);
            }
            catch (OutOfMemoryError)
            {
                // Traced from the public overload: a failure at 1 retries with 3, a failure at 3
                // retries with 5, and a failure at 5 gives null, so at most three decodes are
                // tried.
                if (sampleSize == 5)
                {
                    return null;
                }

                return LoadBitmapSafety(resDrId, sampleSize + 2, context);
            }
            catch (System.Exception ex)
            {
                // Any other exception also ends in null instead of being thrown to the caller.
                return null;
            }
        }

        public override void OnViewCreated (View view, Bundle savedInstanceState)
        {
            base.OnViewCreated (view, savedInstanceState);

            if (NextButton != null) {
                NextButton.Click += ButtonOnClick;
            }

            if (PrevButton != null) {
                PrevButton.Click += ButtonOnClick;
            }

            if (_loginButton != null)
            {
                _loginButton.Click += button_Click;
            }
        }

        private void ButtonOnClick(object sender, System.EventArgs e)
        {
            if (sender is View view)
            {
                // Every view wired to this handler must have a Tag, because Tag.ToString() is
                // called without a null check.
                if (view.Tag.ToString() == PREV_BUTTON)
                {
                    ParentViewPager?.PrevPage();

                }

                if (view.Tag.ToString() == NEXT_BUTTON)
                {
                    ParentViewPager?.NextPage();
                }
            }
        }

        /// <summary>
        /// The handlers are detached before the base call, so the destroyed view's buttons stop
        /// holding references to this fragment.
        /// </summary>
        public override void OnDestroyView()
        {
            if (NextButton != null)
            {
                NextButton.Click -= ButtonOnClick;
            }

            if (PrevButton != null)
            {
                PrevButton.Click -= ButtonOnClick;
            }

            if (_loginButton != null)
            {
                _loginButton.Click -= button_Click;
            }

            base.OnDestroyView();
        }

        /// <summary>
        /// Repeats the detaching done in OnDestroyView; removing a handler that is not attached has
        /// no effect.
        /// </summary>
        public override void OnDestroy()
        {
            if (NextButton != null)
            {
                NextButton.Click -= ButtonOnClick;
            }

            if (PrevButton != null)
            {
                PrevButton.Click -= ButtonOnClick;
            }

            if (_loginButton != null)
            {
                _loginButton.Click -= button_Click;
            }

            base.OnDestroy();
        }

        private void button_Click(object sender, System.EventArgs e)
        {
            // Moves the pager to item 4; the second argument true asks for the animated scroll.
            ParentViewPager?.SetCurrentItem(4, true);
        }
    }
}
