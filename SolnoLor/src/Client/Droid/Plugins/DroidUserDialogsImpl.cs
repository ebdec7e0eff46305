/*
 * Customises Acr.UserDialogs on Android so that action sheets use this app's own dialog fragments,
 * chosen by the kind of top activity. Fragments are added on the UI thread with
 * CommitAllowingStateLoss. The returned IDisposable dismisses the fragment, again on the UI
 * thread.
 */
using System;

using Android.App;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Acr.UserDialogs;
using Acr.UserDialogs.Builders;
using Acr.UserDialogs.Fragments;

namespace SolnoLor.Client.Droid.Plugins
{
    public class DroidUserDialogsImpl: UserDialogsImpl
    {
        public DroidUserDialogsImpl(Func<Activity> getTopActivity) : base(getTopActivity)
        {
        }

        /// <summary>
        /// AppCompatActivity is tested before FragmentActivity because it derives from it, and
        /// reversing the order would skip the AppCompat dialogs. Activities that are neither fall
        /// back to a builder-made dialog.
        /// </summary>
        public override IDisposable ActionSheet(ActionSheetConfig config)
        {
            var activity = TopActivityFunc();
            if (activity is AppCompatActivity)
            {
                if (config.UseBottomSheet)
                    return ShowDialog<BottomSheetDialogFragment, ActionSheetConfig>((AppCompatActivity)activity, config);

                return ShowDialog<CustomAppCompatActionSheetDialog, ActionSheetConfig>((AppCompatActivity)activity, config);
            }
            if (activity is FragmentActivity)
                return ShowDialog<CustomActionSheetDialog, ActionSheetConfig>((FragmentActivity)activity, config);

            return Show(activity, () => new ActionSheetBuilder().Build(activity, config));
        }

        /// <summary>
        /// Config is set before the transaction is posted. The cast to Activity makes this use the
        /// framework FragmentManager rather than the support one.
        /// </summary>
        protected override IDisposable ShowDialog<TFragment, TConfig>(FragmentActivity activity, TConfig config)
        {
            var frag = (TFragment)Activator.CreateInstance(typeof(TFragment));
            frag.Config = config;
            activity.RunOnUiThread(() =>
            {
                var trans = ((Activity)activity).FragmentManager.BeginTransaction();
                trans.Add(frag, FragmentTag);
                // CommitAllowingStateLoss keeps the commit from throwing if the activity has
                // already saved its state.
                trans.CommitAllowingStateLoss();
            });
            return new DisposableAction(() => ((Activity)activity).RunOnUiThread(frag.Dismiss));
        }

        /// <summary>
        /// Unlike the FragmentActivity overload, this one assigns Config inside the UI-thread
        /// callback and adds the fragment through SupportFragmentManager.
        /// </summary>
        protected override IDisposable ShowDialog<TFragment, TConfig>(AppCompatActivity activity, TConfig config)
        {
            var frag = (TFragment)Activator.CreateInstance(typeof(TFragment));
            activity.RunOnUiThread(() =>
            {
                frag.Config = config;
                var trans = activity.SupportFragmentManager.BeginTransaction();
                trans.Add(frag, FragmentTag);
                trans.CommitAllowingStateLoss();
            });
            return new DisposableAction(() => ((Activity)activity).RunOnUiThread(frag.Dismiss));
        }
    }
}
