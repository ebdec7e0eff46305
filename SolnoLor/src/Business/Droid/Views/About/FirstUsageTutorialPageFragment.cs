/*
 * Shows one tutorial slide, with its image drawn from a resource id in the fragment arguments and
 * a login button shown only when the arguments mark the slide as the last one. Opening the view
 * reports an analytics event. A click runs the injected login command, or falls back to the
 * hosting activity's view model command. A static helper decodes drawable resources and lowers the
 * sample size when memory runs out.
 */
using System;
using System.Windows.Input;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Load.Engine;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Binding.Droid.Views;
using Plugin.Settings;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Interfaces;
using Android.Graphics;
using Android.Net;
using Android.Provider;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;

namespace SolnoLor.Business.Droid.Views.About {
	[Register ("solnolor.business.droid.Views.FirstUsageTutorialPageFragment")]
	class FirstUsageTutorialPageFragment : Android.Support.V4.App.Fragment {
		string TAG = "FirstUsageTutorialPageFragment";

		[BindView (Resource.Id.FirstUsTut_MainImage)]
		protected ImageView MainImg;

        [BindView(Resource.Id.FirstUsTut_LoginButton)]
        protected Button LoginButton;

        public ICommand LoginCommand { get; set; }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			View view = inflater.Inflate (Resource.Layout.First_usage_tutorial_page, container, false);

			Cheeseknife.Bind (this, view);

			// If Glide throws, the error is swallowed and the image view stays empty rather than
			// crashing the tutorial.
			int resId = Arguments.GetInt("slide_draw_id");
            try {
                Glide.With(Context as Activity).Load(resId).DiskCacheStrategy(DiskCacheStrategy.None).Into(MainImg);
            } catch {
            }

            // The login button is visible only on the page whose bundle sets "is_end" to true.
            Utils.SetBooleanVisibility(LoginButton, Arguments.GetBoolean("is_end"));

			return view;
		}

		public static Bitmap LoadBitmapSafety (int resDrId, Context context) {
			return loadBitmapSafety (resDrId, 1, context);
		}

		/// <summary>
		/// On OutOfMemoryError the decode is retried with a sample size 2 larger: the tries go 1,
		/// 3, 5, and after the try at 5 it returns null. Any other exception returns null at once.
		/// </summary>
		static Bitmap loadBitmapSafety (int resDrId, int sampleSize, Context context) {
			try {
				var options = new BitmapFactory.Options ();
				options.InSampleSize = sampleSize;
				return BitmapFactory.DecodeResource (context.Resources, resDrId, options);
			}
			catch (Java.Lang.OutOfMemoryError e) {
				if (sampleSize >= 4) {
					return null;
				}
				else {
                    return loadBitmapSafety(resDrId, sampleSize + 2, context);
				}
			}
			catch (Exception e) {
				return null;
			}
		}

		public override void OnViewCreated (View view, Bundle savedInstanceState) {
			base.OnViewCreated (view, savedInstanceState);

            MvvmCross.Platform.Mvx.Resolve<IMetrica>().ReportEvent("FirstUsageTutorial_open");

            // The handler is removed in both OnDestroyView and OnDestroy. Removing a handler that
            // is not attached does nothing, so the second removal is harmless.
            if (LoginButton != null) {
                this.LoginButton.Click += button_Click;
            }
        }

        public override void OnDestroyView() {
            if (LoginButton != null) {
                this.LoginButton.Click -= button_Click;
            }
            base.OnDestroyView();
		}

        public override void OnDestroy() {
            if (LoginButton != null) {
                this.LoginButton.Click -= button_Click;
            }
            base.OnDestroy();
        }

        /// <summary>
        /// LoginCommand is set only by the adapter and is not kept in Arguments. When it is null,
        /// the login command comes from the hosting FirstUsageTutorialView's view model, if the
        /// activity is of that type.
        /// </summary>
        private void button_Click(object sender, EventArgs e) {
            if (LoginCommand != null) {
                LoginCommand.Execute(null);
            } else {
                var view = Activity as FirstUsageTutorialView;
                if (view != null && view.ViewModel is FirstUsageTutorialViewModel) {
                    (view.ViewModel as FirstUsageTutorialViewModel).LoginCommand.Execute(null);
                }
            }
        }
    }
}
