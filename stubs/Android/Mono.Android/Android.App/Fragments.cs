// Stand-in for Mono.Android (plain host stand-in): Android.App.Fragment, DialogFragment, FragmentManager and FragmentTransaction with a back stack.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// Fragments move through their lifecycle at once: Attach runs OnAttach through OnResume in one
    /// call whatever state the activity is in, and every saved-state argument is null, whereas
    /// Android brings a fragment only up to its activity's state and passes saved state on
    /// recreation.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Activity Activity { get; internal set; }
        public Context Context { get { return Activity; } }
        public Android.Content.Res.Resources Resources { get { return Activity?.Resources ?? Android.Content.Res.Resources.System; } }
        public View View { get; internal set; }
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ChildFragmentManager { get { return childManager ?? (childManager = new FragmentManager(Activity)); } }
        public bool IsAdded { get; internal set; }
        public bool IsDetached { get; internal set; }
        public bool IsRemoving { get; internal set; }
        public bool IsResumed { get; internal set; }
        public bool IsVisible { get { return IsAdded && View != null && View.IsShown; } }
        public bool HasOptionsMenu { get; set; }
        public bool RetainInstance { get; set; }
        FragmentManager childManager;

        public string GetString(int resId) { return Resources.GetString(resId); }
        public void StartActivity(Intent intent) { Activity?.StartActivity(intent); }
        public void StartActivityForResult(Intent intent, int requestCode) { Activity?.StartActivityFromFragment(this, intent, requestCode); }

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;

        /// <summary>
        /// Ignores both arguments, unlike Android, which applies the style and theme to the dialog
        /// it creates.
        /// </summary>
        public void SetStyle(int style, int theme) { }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) { return new Dialog(Activity); }

        public virtual void Show(FragmentManager manager, string tag)
        {
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual int Show(FragmentTransaction transaction, string tag)
        {
            return transaction.Add(this, tag).Commit();
        }

        public virtual void Dismiss()
        {
            Dialog?.Dismiss();
            FragmentManager?.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        public virtual void OnCancel(IDialogInterface dialog) { }
        /// <summary>
        /// Android's DialogFragment removes itself from its FragmentManager when its dialog is
        /// dismissed or cancelled; these empty hooks leave the fragment added, so only Dismiss
        /// removes it.
        /// </summary>
        public virtual void OnDismiss(IDialogInterface dialog) { }

        internal void ShowDialogNow(Bundle savedInstanceState)
        {
            if (!ShowsDialog)
                return;
            Dialog = OnCreateDialog(savedInstanceState);
            if (View != null)
                Dialog.SetContentView(View);
            Dialog.SetCancelable(Cancelable);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismissListener(this);
            Dialog.Show();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        internal readonly List<Action> ops = new List<Action>();
        internal readonly List<Action> undo = new List<Action>();
        internal string backStackName;
        internal bool addToBackStack;

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(Fragment fragment, string tag) { return Add(0, fragment, tag); }
        public FragmentTransaction Add(int containerViewId, Fragment fragment) { return Add(containerViewId, fragment, null); }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add(() => manager.Attach(fragment, containerViewId, tag));
            undo.Add(() => manager.Detach(fragment));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) { return Replace(containerViewId, fragment, null); }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            List<Fragment> removed = null;
            ops.Add(() =>
            {
                removed = manager.Added.Where(f => f.Id == containerViewId && f != fragment).ToList();
                foreach (var f in removed)
                    manager.Detach(f);
                manager.Attach(fragment, containerViewId, tag);
            });
            undo.Add(() =>
            {
                manager.Detach(fragment);
                foreach (var f in removed ?? new List<Fragment>())
                    manager.Attach(f, f.Id, f.Tag);
            });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            int id = 0;
            string tag = null;
            ops.Add(() =>
            {
                id = fragment.Id;
                tag = fragment.Tag;
                manager.Detach(fragment);
            });
            undo.Add(() => manager.Attach(fragment, id, tag));
            return this;
        }

        /// <summary>
        /// Show and Hide add no undo action, so popping the back stack leaves the visibility as it
        /// is, where Android reverses them.
        /// </summary>
        public FragmentTransaction Show(Fragment fragment) { ops.Add(() => { if (fragment.View != null) fragment.View.Visibility = ViewStates.Visible; }); return this; }
        public FragmentTransaction Hide(Fragment fragment) { ops.Add(() => { if (fragment.View != null) fragment.View.Visibility = ViewStates.Gone; }); return this; }
        public FragmentTransaction AddToBackStack(string name) { addToBackStack = true; backStackName = name; return this; }
        public FragmentTransaction SetTransition(int transit) { return this; }
        public FragmentTransaction SetCustomAnimations(int enter, int exit) { return this; }
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) { return this; }

        /// <summary>
        /// Android throws when a plain Commit comes after the activity saved its state; here both
        /// forms behave the same, and the returned counter is positive even without AddToBackStack,
        /// where Android returns a negative number.
        /// </summary>
        public int Commit() { return manager.Enqueue(this); }
        public int CommitAllowingStateLoss() { return manager.Enqueue(this); }
        public void CommitNow() { manager.Run(this); }
        public void CommitNowAllowingStateLoss() { manager.Run(this); }
    }

    /// <summary>Keeps the added fragments and the back stack; commits run from the UI queue (or at once through ExecutePendingTransactions).</summary>
    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        readonly List<FragmentTransaction> pending = new List<FragmentTransaction>();
        readonly List<FragmentTransaction> backStack = new List<FragmentTransaction>();
        internal readonly List<Fragment> Added = new List<Fragment>();
        int commitId;

        internal FragmentManager(Activity activity) { this.activity = activity; }

        public IList<Fragment> Fragments { get { return Added.ToList(); } }
        public int BackStackEntryCount { get { return backStack.Count; } }
        public bool IsDestroyed { get { return activity?.IsDestroyed ?? false; } }

        public FragmentTransaction BeginTransaction() { return new FragmentTransaction(this); }
        public Fragment FindFragmentByTag(string tag) { return Added.LastOrDefault(f => f.Tag == tag && tag != null); }
        public Fragment FindFragmentById(int id) { return Added.LastOrDefault(f => f.Id == id); }

        internal int Enqueue(FragmentTransaction t)
        {
            pending.Add(t);
            Android.App.Application.UiQueue.Post(() => ExecutePendingTransactions());
            return ++commitId;
        }

        public bool ExecutePendingTransactions()
        {
            var any = pending.Count > 0;
            while (pending.Count > 0)
            {
                var t = pending[0];
                pending.RemoveAt(0);
                Run(t);
            }
            return any;
        }

        internal void Run(FragmentTransaction t)
        {
            pending.Remove(t);
            foreach (var op in t.ops)
                op();
            if (t.addToBackStack)
                backStack.Add(t);
        }

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (backStack.Count == 0)
                return false;
            var t = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            for (var i = t.undo.Count - 1; i >= 0; i--)
                t.undo[i]();
            return true;
        }

        public void PopBackStack() { Android.App.Application.UiQueue.Post(() => PopBackStackImmediate()); }

        internal void Attach(Fragment f, int containerViewId, string tag)
        {
            f.Activity = activity;
            f.FragmentManager = this;
            f.Id = containerViewId;
            f.Tag = tag;
            f.IsAdded = true;
            f.IsRemoving = false;
            Added.Add(f);
            f.OnAttach(activity);
            f.OnCreate(null);
            var container = containerViewId == 0 ? null : activity?.FindViewById(containerViewId) as ViewGroup;
            if (container == null && containerViewId != 0)
            {
                // As on Android: a fragment put into a container id that the layout lacks.
                throw Android.App.Application.Fault(new Java.Lang.IllegalArgumentException("No view found for id 0x" + containerViewId.ToString("x") + " (id/"
                    + (Android.Content.Res.Resources.GetResourceName("Id", containerViewId) ?? "unknown") + ") for fragment " + f.GetType().Name));
            }
            var inflater = LayoutInflater.From(activity);
            f.View = f.OnCreateView(inflater, container, null);
            if (f.View != null && container != null)
                container.AddView(f.View);
            if (f.View != null)
                f.OnViewCreated(f.View, null);
            f.OnActivityCreated(null);
            (f as DialogFragment)?.ShowDialogNow(null);
            f.OnStart();
            f.OnResume();
            f.IsResumed = true;
        }

        internal void Detach(Fragment f)
        {
            if (!Added.Remove(f))
                return;
            f.IsRemoving = true;
            if (f.IsResumed)
                f.OnPause();
            f.IsResumed = false;
            f.OnStop();
            if (f.View != null)
            {
                (f.View.Parent as ViewGroup)?.RemoveView(f.View);
                f.OnDestroyView();
                f.View = null;
            }
            // Android stops a fragment removed by a transaction kept on the back stack at
            // OnDestroyView and recreates only its view on pop; here every removal also runs
            // OnDestroy and OnDetach, and a pop runs the full Attach again.
            f.OnDestroy();
            f.OnDetach();
            f.IsAdded = false;
        }
    }
}
