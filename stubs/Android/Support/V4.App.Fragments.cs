// Stand-in for the Android Support v4 fragment library (plain host stand-in): fragments with their lifecycle, a fragment manager keeping containers and the back stack, dialog fragments and the fragment activity.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class Fragment : Java.Lang.Object
    {
        internal const int Initializing = 0;
        internal const int Created = 1;
        internal const int ActivityCreated = 2;
        internal const int Started = 3;
        internal const int Resumed = 4;

        FragmentManager childFragmentManager;

        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal int State { get; set; }

        public Bundle Arguments { get; set; }
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        /// <summary>
        /// Falls back to the application's resources when the fragment is detached. The support
        /// Fragment throws IllegalStateException for a fragment not attached to a context.
        /// </summary>
        public Android.Content.Res.Resources Resources => (Context ?? Android.App.Application.Context).Resources;
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ChildFragmentManager => childFragmentManager ?? (childFragmentManager = new FragmentManager(null, this));
        public Fragment ParentFragment => FragmentManager?.Parent;
        public View View { get; internal set; }
        public int Id { get; internal set; }
        public string Tag { get; internal set; }
        public bool IsAdded { get; internal set; }
        public bool IsDetached { get; internal set; }
        public bool IsHidden { get; internal set; }
        public bool IsRemoving { get; internal set; }
        public bool IsResumed => State == Resumed;
        public bool IsVisible => IsAdded && !IsHidden && View != null && View.Visibility == ViewStates.Visible;
        bool hasOptionsMenu;

        /// <summary>Changing it on a shown fragment rebuilds the host's options menu on the UI queue.</summary>
        public bool HasOptionsMenu
        {
            get { return hasOptionsMenu; }
            set
            {
                if (hasOptionsMenu == value)
                {
                    return;
                }
                hasOptionsMenu = value;
                var host = Activity;
                if (IsAdded && !IsHidden && host != null && State >= Created)
                {
                    Android.App.Application.UiQueue.Post(() => host.InvalidateOptionsMenu());
                }
            }
        }
        public bool MenuVisibility { get; private set; } = true;
        public virtual bool RetainInstance { get; set; }
        public virtual bool UserVisibleHint { get; set; } = true;
        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

        internal FragmentManager PeekChildFragmentManager => childFragmentManager;

        public virtual void SetMenuVisibility(bool menuVisible)
        {
            // Only stores the flag. The support Fragment also rebuilds the host's options menu
            // when an added, shown fragment with menu items changes it.
            MenuVisibility = menuVisible;
        }

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public string GetString(int resId, params Java.Lang.Object[] formatArgs)
        {
            return Resources.GetString(resId, formatArgs);
        }

        public void StartActivity(Intent intent)
        {
            Activity.StartActivity(intent);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Activity.StartActivityFromFragment(this, intent, requestCode);
        }

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Activity.RequestPermissionsFromFragment(this, permissions, requestCode);
        }

        public bool ShouldShowRequestPermissionRationale(string permission)
        {
            return Activity?.ShouldShowRequestPermissionRationale(permission) ?? false;
        }

        /// <summary>Creates a fragment from its .NET full name, its Java-style (lower-case namespace) name or its [Register] name.</summary>
        public static Fragment Instantiate(Context context, string fname)
        {
            return Instantiate(context, fname, null);
        }

        public static Fragment Instantiate(Context context, string fname, Bundle args)
        {
            // Searches every loaded assembly and takes the first fragment type whose full name
            // matches ignoring case, with '+' also accepted as '$'. The support library loads the
            // class by its exact, case-sensitive name.
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (System.Reflection.ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null).ToArray();
                    }
                })
                .FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t) && (string.Equals(t.FullName, fname, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(t.FullName?.Replace('+', '$'), fname, StringComparison.OrdinalIgnoreCase)));
            if (type == null)
            {
                throw new Java.Lang.RuntimeException("Unable to instantiate fragment " + fname + ": make sure class name exists");
            }
            var fragment = (Fragment)Activator.CreateInstance(type);
            fragment.Arguments = args;
            return fragment;
        }

        public virtual void OnAttach(Context context)
        {
            if (context is Android.App.Activity activity)
            {
                OnAttach(activity);
            }
        }

        public virtual void OnAttach(Android.App.Activity activity)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual void OnPrepareOptionsMenu(IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, (int)resultCode, data);
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        /// <summary>Creates the view (inside the container when there is one) before OnActivityCreated.</summary>
        internal virtual void PerformCreateView(ViewGroup container)
        {
            View = OnCreateView(Activity.LayoutInflater, container, null);
            if (View == null)
            {
                return;
            }
            container?.AddView(View);
            if (IsHidden)
            {
                View.Visibility = ViewStates.Gone;
            }
            OnViewCreated(View, null);
        }

        internal virtual void PerformDestroyView()
        {
            OnDestroyView();
            if (View?.Parent is ViewGroup parent)
            {
                parent.RemoveView(View);
            }
            View = null;
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        readonly FragmentActivity host;
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<BackStackRecord> backStack = new List<BackStackRecord>();
        readonly List<Action> pending = new List<Action>();
        int hostState;
        bool executing;

        internal FragmentManager(FragmentActivity host, Fragment parent)
        {
            this.host = host;
            Parent = parent;
        }

        internal Fragment Parent { get; }
        internal FragmentActivity Host => Parent != null ? Parent.Activity : host;
        int TargetState => Parent != null ? Parent.State : hostState;

        public IList<Fragment> Fragments => added.ToList();
        public int BackStackEntryCount => backStack.Count;
        public bool IsDestroyed { get; private set; }

        public FragmentTransaction BeginTransaction()
        {
            return new BackStackRecord(this);
        }

        public IBackStackEntry GetBackStackEntryAt(int index)
        {
            return backStack[index];
        }

        public Fragment FindFragmentById(int id)
        {
            // Looks only at added fragments, newest first, and FindFragmentByTag does the same.
            // The support FragmentManager then also searches the fragments kept on the back stack.
            return added.LastOrDefault(f => f.Id == id);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            return tag == null ? null : added.LastOrDefault(f => f.Tag == tag);
        }

        /// <summary>Fragments that keep their state while out of the containers: detached, or removed onto the back stack.</summary>
        readonly List<Fragment> inactive = new List<Fragment>();

        internal Fragment DetachedFragment(string tag)
        {
            return inactive.LastOrDefault(f => f.IsDetached && f.Tag == tag);
        }

        public void PopBackStack()
        {
            Enqueue(() => Pop(null, -1, 0));
        }

        public void PopBackStack(string name, int flags)
        {
            Enqueue(() => Pop(name, -1, flags));
        }

        public void PopBackStack(int id, int flags)
        {
            // A negative id pops the top entry here. The support FragmentManager throws
            // IllegalArgumentException for a negative id.
            Enqueue(() => Pop(null, id, flags));
        }

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return Pop(null, -1, 0);
        }

        public bool PopBackStackImmediate(string name, int flags)
        {
            ExecutePendingTransactions();
            return Pop(name, -1, flags);
        }

        public bool PopBackStackImmediate(int id, int flags)
        {
            ExecutePendingTransactions();
            return Pop(null, id, flags);
        }

        public bool ExecutePendingTransactions()
        {
            // A re-entrant call returns false here, and so does a call made while DispatchState
            // moves fragments. The support FragmentManager throws IllegalStateException when
            // transactions are run recursively.
            if (executing)
            {
                return false;
            }
            var didSomething = false;
            executing = true;
            try
            {
                while (pending.Count > 0)
                {
                    var action = pending[0];
                    pending.RemoveAt(0);
                    action();
                    didSomething = true;
                }
            }
            finally
            {
                executing = false;
            }
            return didSomething;
        }

        internal void Enqueue(Action action)
        {
            pending.Add(action);
            Android.App.Application.UiQueue.Post(() => ExecutePendingTransactions(), 0, this);
        }

        internal int Commit(BackStackRecord record, bool now)
        {
            if (record.AddedToBackStack)
            {
                record.Index = backStack.Count + pending.Count;
            }
            if (now)
            {
                Execute(record);
            }
            else
            {
                Enqueue(() => Execute(record));
            }
            return record.AddedToBackStack ? record.Index : -1;
        }

        void Execute(BackStackRecord record)
        {
            foreach (var op in record.Ops)
            {
                switch (op.Command)
                {
                    case OpCommand.Add:
                        AddFragment(op.Fragment, op.ContainerId, op.Tag);
                        break;
                    case OpCommand.Replace:
                        op.Removed = added.Where(f => f.Id == op.ContainerId && f != op.Fragment).ToList();
                        foreach (var old in op.Removed)
                        {
                            RemoveFragment(old, record.AddedToBackStack);
                        }
                        AddFragment(op.Fragment, op.ContainerId, op.Tag);
                        break;
                    case OpCommand.Remove:
                        RemoveFragment(op.Fragment, record.AddedToBackStack);
                        break;
                    case OpCommand.Hide:
                        SetHidden(op.Fragment, true);
                        break;
                    case OpCommand.Show:
                        SetHidden(op.Fragment, false);
                        break;
                    case OpCommand.Detach:
                        DetachFragment(op.Fragment);
                        break;
                    case OpCommand.Attach:
                        AttachFragment(op.Fragment);
                        break;
                }
            }
            if (record.AddedToBackStack)
            {
                record.Index = backStack.Count;
                backStack.Add(record);
            }
            InvalidateMenu(record);
        }

        bool Pop(string name, int id, int flags)
        {
            var index = backStack.Count - 1;
            if (name != null || id >= 0)
            {
                index = backStack.FindLastIndex(r => (name != null && r.Name == name) || (id >= 0 && r.Index == id));
                if (index < 0)
                {
                    return false;
                }
                // With PopBackStackInclusive, only the last matching entry and those above it are
                // popped. The support FragmentManager also pops the directly preceding entries
                // with the same name or id.
                if ((flags & PopBackStackInclusive) == 0)
                {
                    index++;
                }
            }
            if (index < 0 || index >= backStack.Count)
            {
                return false;
            }
            while (backStack.Count > index)
            {
                var record = backStack[backStack.Count - 1];
                backStack.RemoveAt(backStack.Count - 1);
                Reverse(record);
                InvalidateMenu(record);
            }
            return true;
        }

        void Reverse(BackStackRecord record)
        {
            for (var i = record.Ops.Count - 1; i >= 0; i--)
            {
                var op = record.Ops[i];
                switch (op.Command)
                {
                    case OpCommand.Add:
                        RemoveFragment(op.Fragment, false);
                        break;
                    case OpCommand.Replace:
                        RemoveFragment(op.Fragment, false);
                        foreach (var old in op.Removed ?? new List<Fragment>())
                        {
                            AddFragment(old, old.Id, old.Tag);
                        }
                        break;
                    case OpCommand.Remove:
                        AddFragment(op.Fragment, op.Fragment.Id, op.Fragment.Tag);
                        break;
                    case OpCommand.Hide:
                        SetHidden(op.Fragment, false);
                        break;
                    case OpCommand.Show:
                        SetHidden(op.Fragment, true);
                        break;
                    case OpCommand.Detach:
                        AttachFragment(op.Fragment);
                        break;
                    case OpCommand.Attach:
                        DetachFragment(op.Fragment);
                        break;
                }
            }
        }

        /// <summary>Rebuilds the host's options menu when a fragment of the transaction has menu items.</summary>
        void InvalidateMenu(BackStackRecord record)
        {
            var hasMenu = record.Ops.Any(op => op.Fragment.HasOptionsMenu || (op.Removed?.Any(f => f.HasOptionsMenu) ?? false));
            if (hasMenu && Host != null && !IsDestroyed && TargetState >= Fragment.Created)
            {
                Host.InvalidateOptionsMenu();
            }
        }

        void AddFragment(Fragment fragment, int containerId, string tag)
        {
            // A fragment that is already added is skipped silently. The support FragmentManager
            // throws IllegalStateException for it.
            if (added.Contains(fragment))
            {
                return;
            }
            fragment.Id = containerId;
            fragment.Tag = tag ?? fragment.Tag;
            fragment.FragmentManager = this;
            fragment.IsAdded = true;
            fragment.IsRemoving = false;
            fragment.IsDetached = false;
            inactive.Remove(fragment);
            added.Add(fragment);
            MoveToState(fragment, TargetState);
        }

        void RemoveFragment(Fragment fragment, bool keepForBackStack)
        {
            if (!added.Remove(fragment))
            {
                return;
            }
            fragment.IsRemoving = true;
            fragment.IsAdded = false;
            MoveToState(fragment, keepForBackStack ? Fragment.Created : Fragment.Initializing);
            if (keepForBackStack)
            {
                inactive.Add(fragment);
            }
            else
            {
                inactive.Remove(fragment);
                fragment.FragmentManager = null;
            }
        }

        void DetachFragment(Fragment fragment)
        {
            if (!added.Remove(fragment))
            {
                return;
            }
            fragment.IsDetached = true;
            fragment.IsAdded = false;
            inactive.Add(fragment);
            MoveToState(fragment, Math.Min(fragment.State, Fragment.Created));
        }

        void AttachFragment(Fragment fragment)
        {
            if (!fragment.IsDetached)
            {
                return;
            }
            fragment.IsDetached = false;
            fragment.IsAdded = true;
            inactive.Remove(fragment);
            added.Add(fragment);
            MoveToState(fragment, TargetState);
        }

        void SetHidden(Fragment fragment, bool hidden)
        {
            if (fragment.IsHidden == hidden)
            {
                return;
            }
            fragment.IsHidden = hidden;
            if (fragment.View != null)
            {
                fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            }
            fragment.OnHiddenChanged(hidden);
        }

        /// <summary>Moves every added fragment (and so their children) to the host's state.</summary>
        internal void DispatchState(int state)
        {
            hostState = state;
            var fragments = state > Fragment.Initializing ? added.ToList() : Enumerable.Reverse(added).ToList();
            // As on Android: a transaction that a fragment commits while they move (e.g. in its OnResume) runs after, not inside the move.
            executing = true;
            try
            {
                foreach (var fragment in fragments)
                {
                    MoveToState(fragment, state);
                }
            }
            finally
            {
                executing = false;
            }
            if (state == Fragment.Initializing)
            {
                foreach (var fragment in Enumerable.Reverse(inactive).ToList())
                {
                    MoveToState(fragment, state);
                }
                IsDestroyed = Parent == null;
            }
        }

        internal void MoveToState(Fragment f, int target)
        {
            try
            {
                MoveFragment(f, target);
            }
            catch (Exception e)
            {
                // What a fragment's lifecycle throws crashes the app on a device, even when a caller up the stack catches it.
                throw Android.App.Application.Fault(e);
            }
        }

        void MoveFragment(Fragment f, int target)
        {
            while (f.State < target)
            {
                switch (f.State)
                {
                    case Fragment.Initializing:
                        f.Activity = Host;
                        f.OnAttach(Host);
                        // Every lifecycle call here gets null saved state, and OnSaveInstanceState
                        // is never invoked. Overrides that skip their base method are not caught,
                        // while the support library throws SuperNotCalledException for them.
                        f.OnCreate(null);
                        f.State = Fragment.Created;
                        break;
                    case Fragment.Created:
                        var container = FindContainer(f.Id);
                        if (container == null && f.Id != 0 && f.Id != View.NoId)
                        {
                            // As on Android: a fragment put into a container id that the layout lacks.
                            throw Android.App.Application.Fault(new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.Id.ToString("x") + " (id/"
                                + (Android.Content.Res.Resources.GetResourceName("Id", f.Id) ?? "unknown") + ") for fragment " + f.GetType().Name));
                        }
                        f.PerformCreateView(container);
                        f.OnActivityCreated(null);
                        f.OnViewStateRestored(null);
                        f.State = Fragment.ActivityCreated;
                        break;
                    case Fragment.ActivityCreated:
                        f.OnStart();
                        f.State = Fragment.Started;
                        break;
                    default:
                        f.OnResume();
                        f.State = Fragment.Resumed;
                        break;
                }
                f.PeekChildFragmentManager?.DispatchState(f.State);
            }
            while (f.State > target)
            {
                f.PeekChildFragmentManager?.DispatchState(f.State - 1);
                switch (f.State)
                {
                    case Fragment.Resumed:
                        f.OnPause();
                        f.State = Fragment.Started;
                        break;
                    case Fragment.Started:
                        f.OnStop();
                        f.State = Fragment.ActivityCreated;
                        break;
                    case Fragment.ActivityCreated:
                        f.PerformDestroyView();
                        f.State = Fragment.Created;
                        break;
                    default:
                        f.OnDestroy();
                        f.OnDetach();
                        f.State = Fragment.Initializing;
                        f.Activity = null;
                        break;
                }
            }
        }

        ViewGroup FindContainer(int id)
        {
            if (id == 0 || id == View.NoId)
            {
                return null;
            }
            var root = Parent != null ? Parent.View?.FindViewById(id) : Host?.FindViewById(id);
            return root as ViewGroup;
        }

        /// <summary>Every added fragment that is shown, children after their parent.</summary>
        internal IEnumerable<Fragment> ShownFragments()
        {
            foreach (var fragment in added.ToList())
            {
                if (fragment.IsHidden || !fragment.MenuVisibility)
                {
                    continue;
                }
                yield return fragment;
                var children = fragment.PeekChildFragmentManager;
                if (children != null)
                {
                    foreach (var child in children.ShownFragments())
                    {
                        yield return child;
                    }
                }
            }
        }

        public interface IBackStackEntry : IJavaObject
        {
            int Id { get; }
            string Name { get; }
        }
    }

    internal enum OpCommand
    {
        Add,
        Replace,
        Remove,
        Hide,
        Show,
        Detach,
        Attach,
    }

    internal sealed class Op
    {
        public OpCommand Command;
        public Fragment Fragment;
        public int ContainerId;
        public string Tag;
        public List<Fragment> Removed;
    }

    public abstract class FragmentTransaction : Java.Lang.Object
    {
        public const int TransitFragmentOpen = 4097;
        public const int TransitFragmentClose = 8194;

        internal readonly List<Op> Ops = new List<Op>();

        public bool IsEmpty => Ops.Count == 0;
        internal bool AddedToBackStack { get; private set; }
        internal string Name { get; private set; }

        FragmentTransaction AddOp(OpCommand command, Fragment fragment, int containerId, string tag)
        {
            Ops.Add(new Op { Command = command, Fragment = fragment, ContainerId = containerId, Tag = tag });
            return this;
        }

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            return AddOp(OpCommand.Add, fragment, 0, tag);
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            return AddOp(OpCommand.Add, fragment, containerViewId, null);
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            return AddOp(OpCommand.Add, fragment, containerViewId, tag);
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            return AddOp(OpCommand.Replace, fragment, containerViewId, null);
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            return AddOp(OpCommand.Replace, fragment, containerViewId, tag);
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            return AddOp(OpCommand.Remove, fragment, 0, null);
        }

        public FragmentTransaction Hide(Fragment fragment)
        {
            return AddOp(OpCommand.Hide, fragment, 0, null);
        }

        public FragmentTransaction Show(Fragment fragment)
        {
            return AddOp(OpCommand.Show, fragment, 0, null);
        }

        public FragmentTransaction Detach(Fragment fragment)
        {
            return AddOp(OpCommand.Detach, fragment, 0, null);
        }

        public FragmentTransaction Attach(Fragment fragment)
        {
            return AddOp(OpCommand.Attach, fragment, 0, null);
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            AddedToBackStack = true;
            Name = name;
            return this;
        }

        /// <summary>
        /// Transitions and custom animations are accepted and dropped. The support library plays
        /// them when the transaction runs.
        /// </summary>
        public FragmentTransaction SetTransition(int transit)
        {
            return this;
        }

        public FragmentTransaction SetCustomAnimations(int enter, int exit)
        {
            return this;
        }

        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit)
        {
            return this;
        }

        public abstract int Commit();

        public abstract int CommitAllowingStateLoss();

        public abstract void CommitNow();

        public abstract void CommitNowAllowingStateLoss();
    }

    internal sealed class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
    {
        readonly FragmentManager manager;

        public BackStackRecord(FragmentManager manager)
        {
            this.manager = manager;
        }

        public int Index { get; set; } = -1;

        public int Id => Index;

        string FragmentManager.IBackStackEntry.Name => Name;

        public override int Commit()
        {
            // There is no check for a second commit or for the host's state having been saved, and
            // CommitAllowingStateLoss acts the same. The support library throws
            // IllegalStateException in both cases.
            return manager.Commit(this, false);
        }

        public override int CommitAllowingStateLoss()
        {
            return manager.Commit(this, false);
        }

        public override void CommitNow()
        {
            // Runs even after AddToBackStack. The support library rejects CommitNow on such a
            // transaction with IllegalStateException.
            manager.Commit(this, true);
        }

        public override void CommitNowAllowingStateLoss()
        {
            manager.Commit(this, true);
        }
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {

        bool cancelable = true;
        bool dismissed;
        bool viewDestroyed;

        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Android.App.Dialog Dialog { get; private set; }
        public bool ShowsDialog { get; set; } = true;

        public bool Cancelable
        {
            get { return cancelable; }
            set
            {
                cancelable = value;
                Dialog?.SetCancelable(value);
            }
        }

        public void SetCancelable(bool value)
        {
            Cancelable = value;
        }

        public virtual void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            dismissed = false;
            return transaction.Add(this, tag).Commit();
        }

        public virtual void Dismiss()
        {
            DismissInternal();
        }

        public virtual void DismissAllowingStateLoss()
        {
            DismissInternal();
        }

        void DismissInternal()
        {
            if (dismissed)
            {
                return;
            }
            dismissed = true;
            Dialog?.Dismiss();
            // Always removes the fragment. The support DialogFragment instead pops its back stack
            // entry when Show(FragmentTransaction) put it on the back stack.
            FragmentManager?.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Android.App.Dialog(Activity);
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!viewDestroyed)
            {
                DismissInternal();
            }
        }

        internal override void PerformCreateView(ViewGroup container)
        {
            viewDestroyed = false;
            if (ShowsDialog)
            {
                Dialog = OnCreateDialog(null);
                container = null;
            }
            base.PerformCreateView(container);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (Dialog == null)
            {
                return;
            }
            if (View != null)
            {
                Dialog.SetContentView(View);
            }
            Dialog.SetCancelable(cancelable);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismissListener(this);
        }

        public override void OnStart()
        {
            base.OnStart();
            Dialog?.Show();
        }

        public override void OnStop()
        {
            base.OnStop();
            Dialog?.Hide();
        }

        internal override void PerformDestroyView()
        {
            base.PerformDestroyView();
            if (Dialog != null)
            {
                viewDestroyed = true;
                Dialog.Dismiss();
                Dialog = null;
            }
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        readonly Dictionary<int, Fragment> resultRequests = new Dictionary<int, Fragment>();
        readonly Dictionary<int, Fragment> permissionRequests = new Dictionary<int, Fragment>();
        FragmentManager fragmentManager;

        static FragmentActivity()
        {
            Menu.ItemFactory = (c, g, i, o, t, s) => new Android.Support.V7.View.Menu.MenuItemImpl(c, g, i, o, t, s);
        }

        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentManager SupportFragmentManager => fragmentManager ?? (fragmentManager = new FragmentManager(this, null));

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportFragmentManager.DispatchState(Fragment.Created);
        }

        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.ExecutePendingTransactions();
            SupportFragmentManager.DispatchState(Fragment.ActivityCreated);
            SupportFragmentManager.DispatchState(Fragment.Started);
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            SupportFragmentManager.DispatchState(Fragment.Resumed);
            SupportFragmentManager.ExecutePendingTransactions();
        }

        protected override void OnPause()
        {
            base.OnPause();
            SupportFragmentManager.DispatchState(Fragment.Started);
        }

        protected override void OnStop()
        {
            base.OnStop();
            SupportFragmentManager.DispatchState(Fragment.ActivityCreated);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            SupportFragmentManager.DispatchState(Fragment.Initializing);
        }

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
            {
                base.OnBackPressed();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var show = base.OnCreateOptionsMenu(menu);
            foreach (var fragment in SupportFragmentManager.ShownFragments())
            {
                if (fragment.HasOptionsMenu)
                {
                    fragment.OnCreateOptionsMenu(menu, MenuInflater);
                    show = true;
                }
            }
            return show;
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            var show = base.OnPrepareOptionsMenu(menu);
            foreach (var fragment in SupportFragmentManager.ShownFragments())
            {
                if (fragment.HasOptionsMenu)
                {
                    fragment.OnPrepareOptionsMenu(menu);
                }
            }
            return show;
        }

        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            if (base.OnMenuItemSelected(featureId, item))
            {
                return true;
            }
            foreach (var fragment in SupportFragmentManager.ShownFragments())
            {
                if (fragment.HasOptionsMenu && fragment.OnOptionsItemSelected(item))
                {
                    return true;
                }
            }
            return false;
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            foreach (var fragment in SupportFragmentManager.ShownFragments())
            {
                fragment.OnLowMemory();
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            foreach (var fragment in SupportFragmentManager.ShownFragments())
            {
                fragment.OnConfigurationChanged(newConfig);
            }
        }

        internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            if (requestCode >= 0)
            {
                // The request code passes through unchanged and keys one map entry, so a later
                // request with the same code replaces the earlier fragment. The support
                // FragmentActivity encodes the fragment's index in the upper 16 bits and rejects
                // codes that use them.
                resultRequests[requestCode] = fragment;
            }
            StartActivityForResult(intent, requestCode);
        }

        internal void RequestPermissionsFromFragment(Fragment fragment, string[] permissions, int requestCode)
        {
            // As with results, the code is used as is. The support library encodes the requesting
            // fragment in the code's upper 16 bits.
            permissionRequests[requestCode] = fragment;
            RequestPermissions(permissions, requestCode);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Android.App.Result resultCode, Intent data)
        {
            if (resultRequests.TryGetValue(requestCode, out var fragment))
            {
                resultRequests.Remove(requestCode);
                fragment.OnActivityResult(requestCode, resultCode, data);
                return;
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (permissionRequests.TryGetValue(requestCode, out var fragment))
            {
                permissionRequests.Remove(requestCode);
                fragment.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                return;
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public virtual void SupportInvalidateOptionsMenu()
        {
            InvalidateOptionsMenu();
        }
    }
}
