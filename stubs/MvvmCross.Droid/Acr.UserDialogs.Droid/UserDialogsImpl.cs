// Stand-in for Acr.UserDialogs (Android implementation, plain stand-in): dialogs built as stand-in alert dialogs (the host reads them from Application.ShowingDialogs and taps their buttons), dialog fragments and builders.
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Widget;
using Acr.UserDialogs.Builders;
using Acr.UserDialogs.Fragments;

namespace Acr.UserDialogs
{
    /// <summary>
    /// Shows alerts, confirmations, action sheets and toasts on the activity that the top-activity
    /// callback returns, building Android alert dialogs through the builders. On an AppCompat
    /// activity, confirmations and action sheets go through a support dialog fragment instead. Each
    /// call returns a DisposableAction: its first Dispose dismisses the dialog or fragment on the
    /// UI thread, and later calls do nothing. ConfirmAsync completes its task with the result of
    /// the tapped button.
    /// </summary>
    public class DisposableAction : IDisposable
    {
        private Action _action;

        public DisposableAction(Action action)
        {
            _action = action;
        }

        public void Dispose()
        {
            var action = _action;
            _action = null;
            action?.Invoke();
        }
    }

    /// <summary>
    /// Shows each dialog on the top activity: as a support dialog fragment on an AppCompat activity, else as a plain dialog.
    /// </summary>
    public class UserDialogsImpl : IUserDialogs
    {
        public static string FragmentTag = "UserDialogs";

        public UserDialogsImpl(Func<Activity> getTopActivity)
        {
            TopActivityFunc = getTopActivity;
        }

        protected Func<Activity> TopActivityFunc { get; set; }

        public virtual IDisposable Alert(AlertConfig config)
        {
            var activity = TopActivityFunc();
            return Show(activity, () => new AlertBuilder().Build(activity, config));
        }

        public virtual IDisposable Alert(string message, string title = null, string okText = null)
        {
            return Alert(new AlertConfig { Message = message, Title = title, OkText = okText });
        }

        public virtual IDisposable Confirm(ConfirmConfig config)
        {
            var activity = TopActivityFunc();
            if (activity is AppCompatActivity)
                return ShowDialog<ConfirmAppCompatDialogFragment, ConfirmConfig>((AppCompatActivity)activity, config);
            return Show(activity, () => new ConfirmBuilder().Build(activity, config));
        }

        public virtual Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null)
        {
            var completion = new TaskCompletionSource<bool>();
            Confirm(new ConfirmConfig
            {
                Message = message,
                Title = title,
                OkText = okText,
                CancelText = cancelText,
                OnAction = result => completion.TrySetResult(result)
            });
            return completion.Task;
        }

        public virtual IDisposable ActionSheet(ActionSheetConfig config)
        {
            var activity = TopActivityFunc();
            if (activity is AppCompatActivity)
                return ShowDialog<ActionSheetAppCompatDialogFragment, ActionSheetConfig>((AppCompatActivity)activity, config);
            return Show(activity, () => new ActionSheetBuilder().Build(activity, config));
        }

        public virtual IDisposable Toast(string message)
        {
            var activity = TopActivityFunc();
            Action show = () => Android.Widget.Toast.MakeText((Android.Content.Context)activity ?? Application.Context, message, ToastLength.Short).Show();
            if (activity != null)
                activity.RunOnUiThread(show);
            else
                show();
            // Disposing does nothing in this stub, so the toast cannot be hidden early, unlike
            // Acr.UserDialogs, whose returned handle dismisses it.
            return new DisposableAction(() => { });
        }

        protected virtual IDisposable Show(Activity activity, Func<Dialog> dialogBuilder)
        {
            if (activity == null)
                return new DisposableAction(() => { });
            Dialog dialog = null;
            activity.RunOnUiThread(() =>
            {
                dialog = dialogBuilder();
                dialog.Show();
            });
            return new DisposableAction(() => activity.RunOnUiThread(() => dialog?.Dismiss()));
        }

        protected virtual IDisposable ShowDialog<TFragment, TConfig>(FragmentActivity activity, TConfig config)
            where TFragment : AbstractDialogFragment<TConfig>
            where TConfig : class, new()
        {
            var fragment = (TFragment)Activator.CreateInstance(typeof(TFragment));
            fragment.Config = config;
            activity.RunOnUiThread(() =>
            {
                var transaction = activity.FragmentManager.BeginTransaction();
                transaction.Add(fragment, FragmentTag);
                transaction.CommitAllowingStateLoss();
            });
            return new DisposableAction(() => activity.RunOnUiThread(fragment.Dismiss));
        }

        protected virtual IDisposable ShowDialog<TFragment, TConfig>(AppCompatActivity activity, TConfig config)
            where TFragment : AbstractAppCompatDialogFragment<TConfig>
            where TConfig : class, new()
        {
            var fragment = (TFragment)Activator.CreateInstance(typeof(TFragment));
            fragment.Config = config;
            activity.RunOnUiThread(() =>
            {
                var transaction = activity.SupportFragmentManager.BeginTransaction();
                transaction.Add(fragment, FragmentTag);
                transaction.CommitAllowingStateLoss();
            });
            return new DisposableAction(() => activity.RunOnUiThread(fragment.Dismiss));
        }
    }
}

namespace Acr.UserDialogs.Builders
{
    public class AlertBuilder
    {
        public Dialog Build(Activity activity, AlertConfig config)
        {
            return new Android.App.AlertDialog.Builder(activity)
                .SetCancelable(false)
                .SetTitle(config.Title)
                .SetMessage(config.Message)
                .SetPositiveButton(config.OkText ?? "Ok", (sender, args) => config.OnAction?.Invoke())
                .Create();
        }
    }

    public class ConfirmBuilder
    {
        public Dialog Build(Activity activity, ConfirmConfig config)
        {
            return new Android.App.AlertDialog.Builder(activity)
                .SetCancelable(false)
                .SetTitle(config.Title)
                .SetMessage(config.Message)
                .SetPositiveButton(config.OkText ?? "Ok", (sender, args) => config.OnAction?.Invoke(true))
                .SetNegativeButton(config.CancelText ?? "Cancel", (sender, args) => config.OnAction?.Invoke(false))
                .Create();
        }
    }

    /// <summary>
    /// The options as the dialog's items (a tap runs the option's action) and Cancel as its negative button.
    /// </summary>
    public class ActionSheetBuilder
    {
        public Dialog Build(Activity activity, ActionSheetConfig config)
        {
            var options = config.Options.ToList();
            var builder = new Android.App.AlertDialog.Builder(activity)
                .SetTitle(config.Title)
                .SetItems(options.Select(o => o.Text).ToArray(), (sender, args) => options[args.Which].Action?.Invoke());
            // This stub adds no destructive button, which Acr.UserDialogs' action sheet builder
            // adds for a config's Destructive option.
            if (config.Cancel != null)
                builder.SetNegativeButton(config.Cancel.Text, (sender, args) => config.Cancel.Action?.Invoke());
            return builder.Create();
        }
    }
}

namespace Acr.UserDialogs.Fragments
{
    public abstract class AbstractDialogFragment<T> : Android.App.DialogFragment
        where T : class, new()
    {
        public T Config { get; set; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return CreateDialog(Config);
        }

        protected abstract Dialog CreateDialog(T config);
    }

    public abstract class AbstractAppCompatDialogFragment<T> : Android.Support.V4.App.DialogFragment
        where T : class, new()
    {
        public T Config { get; set; }

        protected AppCompatActivity AppCompatActivity
        {
            get { return Activity as AppCompatActivity; }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return CreateDialog(Config);
        }

        protected abstract Dialog CreateDialog(T config);
    }

    public class ActionSheetDialogFragment : AbstractDialogFragment<ActionSheetConfig>
    {
        protected override Dialog CreateDialog(ActionSheetConfig config)
        {
            return new ActionSheetBuilder().Build(Activity, config);
        }
    }

    public class ActionSheetAppCompatDialogFragment : AbstractAppCompatDialogFragment<ActionSheetConfig>
    {
        protected override Dialog CreateDialog(ActionSheetConfig config)
        {
            return new ActionSheetBuilder().Build(Activity, config);
        }
    }

    public class BottomSheetDialogFragment : AbstractAppCompatDialogFragment<ActionSheetConfig>
    {
        protected override Dialog CreateDialog(ActionSheetConfig config)
        {
            return new ActionSheetBuilder().Build(Activity, config);
        }
    }

    public class ConfirmDialogFragment : AbstractDialogFragment<ConfirmConfig>
    {
        protected override Dialog CreateDialog(ConfirmConfig config)
        {
            return new ConfirmBuilder().Build(Activity, config);
        }
    }

    public class ConfirmAppCompatDialogFragment : AbstractAppCompatDialogFragment<ConfirmConfig>
    {
        protected override Dialog CreateDialog(ConfirmConfig config)
        {
            return new ConfirmBuilder().Build(Activity, config);
        }
    }
}
