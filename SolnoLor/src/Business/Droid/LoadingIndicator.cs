/*
 * Shows a loading message as an indefinite snackbar with centered light-gray text on the
 * activity's content view, and returns it to the caller, who must dismiss it. A nested callback
 * tied to a busy-capable view model can replace a timed-out snackbar with a new indefinite one
 * that offers a cancel action, as long as the model is still busy.
 */
namespace SolnoLor.Business.Droid
{
    using System;
    using Plugin.CurrentActivity;
    using RestSharp.Portable;
    using SolnoLor.Common.ViewModels.Base;
    using MvvmCross.Droid.Platform;
    using Android.Support.Design.Widget;
    using Android.Views;
    using Android.Widget;
    using Android.Graphics;

    public static class LoadingIndicator
    {
        public const string TAG = "LoadingIndicator";
        public static int ANDROID_ID_CONTENT = 16908290;

        public static Snackbar ShowIndicator(Android.App.Activity activity,  string text, bool showTooLong = false, Action action = null, 
            BusyCapableViewModel vm = null)
        {
            Android.Util.Log.Debug(TAG, "Try show snack");
            var viewParent = activity.FindViewById(ANDROID_ID_CONTENT);
            // Returns null, without creating a snackbar, when the view with this id is not found.
            if (viewParent == null) return null;
            var coordinatorLayout = activity.FindViewById<CoordinatorLayout>(Resource.Id.snackbarCoordinatorLayout);
            try
            {
                // LengthIndefinite keeps the snackbar on screen until it is dismissed in code or
                // by the user.
                var snackbar = Snackbar.Make(viewParent, text, Snackbar.LengthIndefinite);
                var tv = snackbar.View.FindViewById<TextView>(Resource.Id.snackbar_text);
                // If the text view is not found, the snackbar is returned without being shown.
                if (tv != null)
                {
                    tv.SetTextColor(Color.LightGray);
                    tv.Gravity = GravityFlags.CenterHorizontal;
                    // SetForegroundGravity and TextAlignment are applied only on SDK 23 and above.
                    if (tv != null && (int)Android.OS.Build.VERSION.SdkInt >= 23)
                    {
                        tv.SetForegroundGravity(GravityFlags.Center);
                        tv.Gravity = GravityFlags.CenterHorizontal;
                        tv.TextAlignment = TextAlignment.Center;
                    }
                    snackbar.Show();
                }

                Android.Util.Log.Debug(TAG, "Try showed");
                return snackbar;
            }
            catch (System.Exception)
            {

                return null;

            }
        }

        /// <summary>
        /// Reacts to a snackbar being dismissed. It replaces the snackbar only when all three hold:
        /// the view model is non-null, it is still busy or background-busy, and the dismissal came
        /// from a timeout.
        /// </summary>
        class LoadingCallback : Android.Support.Design.Widget.Snackbar.Callback
        {
            BusyCapableViewModel _vm;
            Action _cancel;
            View _frame;

            public LoadingCallback(BusyCapableViewModel vm, Action cancel, View frame)
            {
                _vm = vm;
                _cancel = cancel;
                _frame = frame;
            }

            public override void OnDismissed(Snackbar snackbar, int evt)
            {
                if (_vm != null)
                { 
                    if (_vm.IsBusy || _vm.IsBackgroundBusy)
                    {
                        // Swipes, action clicks and dismissals made in code do not reach this
                        // branch.
                        if (evt == Snackbar.Callback.DismissEventTimeout)
                        {
                            // Reassigning the parameter means base.OnDismissed receives the new
                            // snackbar, not the dismissed one.
                            snackbar = Snackbar.Make(_frame, "Похоже ожидание затянулось.", Snackbar.LengthIndefinite);
                            snackbar.SetAction("Отменить", delegate (View obj)
                            {
                                // With no cancel action supplied, the button still appears but
                                // does nothing.
                                if (_cancel != null)
                                {
                                    _cancel();
                                }
                            });
                            snackbar.Show();
                        }
                    }
                }
                base.OnDismissed(snackbar, evt);
            }
        }
    }
}
