/*
 * Swaps the action-sheet and confirm dialogs for custom fragments, choosing the path by the kind
 * of top activity. AppCompat activities get the custom fragments on the support fragment manager.
 * Other fragment activities get the library fragments, and plain activities get builder-made
 * dialogs. Each fragment path returns a disposable that dismisses the fragment on the UI thread.
 */
namespace SolnoLor.Business.Droid.Plugins
{
	using System;
	using Acr.UserDialogs;
	using Acr.UserDialogs.Builders;
	using Acr.UserDialogs.Fragments;
	using Android.App;
	using Android.Support.V4.App;
	using Android.Support.V7.App;
	using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

	public class DroidUserDialogsImpl : UserDialogsImpl
	{
		public DroidUserDialogsImpl(Func<Activity> getTopActivity) : base(getTopActivity)
		{
		}

		public override IDisposable ActionSheet(ActionSheetConfig config)
		{
			var activity = TopActivityFunc();

			// AppCompatActivity derives from FragmentActivity, so it must be tested first or the
			// FragmentActivity branch would take it.
			if (activity is AppCompatActivity)
			{
				return config.UseBottomSheet
					? ShowDialog<BottomSheetDialogFragment, ActionSheetConfig>((AppCompatActivity) activity, config)
					: ShowDialog<CustomAppCompatActionSheetDialog, ActionSheetConfig>((AppCompatActivity) activity, config);
			}

			if (activity is FragmentActivity)
			{
				return ShowDialog<CustomActionSheetDialog, ActionSheetConfig>((FragmentActivity) activity, config);
			}
			else
			{
				return Show(activity, () => new ActionSheetBuilder().Build(activity, config));
			}
		}

		protected override IDisposable ShowDialog<TFragment, TConfig>(FragmentActivity activity, TConfig config)
		{
			// Activator.CreateInstance needs a public parameterless constructor on the fragment
			// type. CommitAllowingStateLoss below keeps the add from throwing after the activity
			// has saved its state.
			var frag = (TFragment) Activator.CreateInstance(typeof(TFragment));
			frag.Config = config;
			activity.RunOnUiThread(() =>
			{
				var trans = activity.FragmentManager.BeginTransaction();
				trans.Add(frag, UserDialogsImpl.FragmentTag);
				trans.CommitAllowingStateLoss();
			});
			return new DisposableAction(() => activity.RunOnUiThread(frag.Dismiss));
		}

		protected override IDisposable ShowDialog<TFragment, TConfig>(AppCompatActivity activity, TConfig config)
		{
			var frag = (TFragment) Activator.CreateInstance(typeof(TFragment));
			activity.RunOnUiThread(() =>
			{
				frag.Config = config;
				var trans = ((FragmentActivity) activity).SupportFragmentManager.BeginTransaction();
				trans.Add(frag, FragmentTag);
				trans.CommitAllowingStateLoss();
			});

			return new DisposableAction(() => activity.RunOnUiThread(frag.Dismiss));
		}

		public override IDisposable Confirm(ConfirmConfig config)
		{
			var activity = TopActivityFunc();

			if (activity is AppCompatActivity appCompatActivity)
			{
				return ShowDialog<CustomConfirmAppCompatDialogFragment, ConfirmConfig>(appCompatActivity, config);
			}

			if (activity is FragmentActivity)
			{
				return ShowDialog<ConfirmDialogFragment, ConfirmConfig>((FragmentActivity) activity, config);
			}
			else
			{
				return Show(activity, () => new ConfirmBuilder().Build(activity, config));
			}
		}

		/// <summary>
		/// True when a fragment with the shared dialog tag is in the top activity's support
		/// fragment manager. False when the top activity is not a FragmentActivity.
		/// </summary>
		private bool IsDialogShowed()
		{
			var fragmentActvity = (TopActivityFunc() as FragmentActivity);
			var fragment = fragmentActvity?.SupportFragmentManager.FindFragmentByTag(UserDialogsImpl.FragmentTag);
			return fragment != null;
		}
	}
}
