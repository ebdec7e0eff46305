/*
 * Shows an indefinite Snackbar over the activity's content view as a loading message, with light
 * grey, centred text, and returns it for the caller to dismiss. Also defines a callback for a
 * dismissed snackbar. If the snackbar timed out while its view model is still busy, the callback
 * replaces it with a long-wait message that offers cancellation.
 */
using System;
using Android.App;
using Android.App.Job;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Views.Animations;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Support.Design.Widget;
using Android.Util;

using Color = Android.Graphics.Color;
using ardroid = Android;
using SolnoLor.Client;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Client.Droid
{
    public static class LoadingIndicator
    {
        public const string TAG = "LoadingIndicator";
        /// <summary>
        /// Resource id of the view the snackbar is anchored to. If the activity has no view with
        /// this id, ShowIndicator returns null.
        /// </summary>
        public static int ANDROID_ID_CONTENT = 0x01020002;

        public static Snackbar ShowIndicator(Activity activity, string text, bool showTooLong, Action action, BusyCapableViewModel vm)
        {
            Log.Debug(TAG, "Try show snack");
            Android.Views.View content = activity.FindViewById(ANDROID_ID_CONTENT);
            if (content != null)
            {
                var coordinator = activity.FindViewById<CoordinatorLayout>(Resource.Id.mainCoordinatorLayout);
                try
                {
                    var snack = Snackbar.Make(content, text, Snackbar.LengthIndefinite);
                    TextView tv = (TextView)snack.View.FindViewById(Resource.Id.snackbar_text);
                    // Show is called only when the snackbar's text view is found; otherwise the
                    // snackbar is returned without being shown. Any exception while building it
                    // yields null.
                    if (tv != null)
                    {
                        tv.SetTextColor(Color.LightGray);
                        tv.Gravity = GravityFlags.CenterHorizontal;
                        // TextAlignment exists only from API level 17, hence the version check.
                        if (tv != null && (int)Build.VERSION.SdkInt >= 17)
                        {
                            tv.Gravity = GravityFlags.CenterHorizontal;
                            tv.TextAlignment = Android.Views.TextAlignment.Center;
                        }

                        snack.Show();
                    }

                    Log.Debug(TAG, "Try showed");
                    return snack;
                }
                catch (Exception)
                {
                }

            }
            return null;
        }

        private class LoadingCallback : Snackbar.Callback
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
                if(_vm!=null)
                    if (_vm.IsBusy||_vm.IsBackgroundBusy)
                    {
                        // Only a timeout dismissal while the view model is busy leads to the
                        // follow-up snackbar. Dismissals by swipe, action or code pass straight to
                        // the base. The follow-up's action runs the cancel delegate, if one was
                        // given.
                        if (evt == Snackbar.Callback.DismissEventTimeout)
                        {
                            snackbar = Snackbar.Make(_frame, "Похоже ожидание затянулось.", Snackbar.LengthIndefinite);
                            snackbar.SetAction("Отменить", obj => { _cancel?.Invoke(); });
                            snackbar.Show();
                        }
                    }
                base.OnDismissed(snackbar, evt);
            }
        }
    }

}
