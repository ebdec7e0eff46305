/*
 * Shows the result of a signature check as a list. The list holds a header with the screen title,
 * then a status row whose icon and background come from the result's status, then one title and
 * value row per info item. A button below runs the check command. The list is rebuilt from the
 * view model on resume and whenever SignVerifyResult changes. Busy start and end events from the
 * view model are forwarded to the hosting activity's loading indicator.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions.Adapters.KND;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Interfaces;

namespace SolnoLor.Business.Droid.Views.Knd.Fragment
{
    /// <summary>
    /// Cacheable back-stack fragment; handlers are attached in OnViewCreated and are not removed in
    /// this class.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SignVerifyViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    public class SingVerifyFragment : BusyCapableMvxFragment<SignVerifyViewModel>
    {
        /// <summary>
        /// Filled by Cheeseknife.Bind in OnCreateView; updateInfo relies on both bound views being
        /// set by then.
        /// </summary>
        [BindView(Resource.Id.recyclerView)]
        protected RecyclerView ListView;

        [BindView(Resource.Id.button)]
        protected Button Button;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.activity_knd_verify_sign, null);
            // Binding runs after inflation so the BindView fields point into the view that is
            // returned.
            Cheeseknife.Bind(this, view);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);


            // Without a view model, no busy or property-change handlers are attached.
            if (ViewModel == null)
                return;

            ViewModel.OnBusyStart += ShowLoadingIndicator;
            ViewModel.OnBusyEnd += HideLoadingIndicator;
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SignVerifyResult triggers a rebuild. A change to Title or
            // IsCheckSignButtonHidden alone is picked up at the next rebuild or resume.
            switch (e.PropertyName)
            {
                case "SignVerifyResult":
                    updateInfo();
                    break;
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            updateInfo();
        }

        /// <summary>
        /// Rebuilds the whole adapter and layout manager on each call, from both OnResume and
        /// SignVerifyResult changes. With a null result the list is hidden but the button keeps its
        /// previous visibility.
        /// </summary>
        private void updateInfo()
        {
            // res is null until the view model holds a result. The early return hides the list but
            // leaves the previous adapter attached.
            var res = ViewModel.SignVerifyResult;
            if (res == null)
            {
                ListView.Visibility = ViewStates.Gone;
                return;
            }

            var items = new List<SignVerifyItemsAdapter.AdapterItem>();

            // Row order: header, status, then one row per info tuple (Item1 title, Item2 value).
            items.Add(new SignVerifyItemsAdapter.HeaderAdapterItem() {
                Title = ViewModel.Title
            });

            // getBackgroundColor yields a color resource id, not a resolved color value, so the
            // adapter receives an id here.
            items.Add(new SignVerifyItemsAdapter.StatusAdapterItem
            {
                Head = ViewModel.SignVerifyResult.Head,
                SubHead = ViewModel.SignVerifyResult.SubHead,
                Icon = getIconDrawable(ViewModel.SignVerifyResult.Status),
                Background = getBackgroundColor(ViewModel.SignVerifyResult.Status),
            });

            // Example: a result with two info tuples gives four rows in all: the header, the
            // status row and two simple rows.
            foreach (var item in res.InfoItems)
            {
                items.Add(new SignVerifyItemsAdapter.SimpleAdapterItem
                {
                    Title = item.Item1,
                    Value = item.Item2
                });
            }

            ListView.Visibility = ViewStates.Visible;

            // Each rebuild installs a fresh adapter built from the new items list, together with a
            // new vertical layout manager.
            var mAdapter = new SignVerifyItemsAdapter(items);
            ListView.SetAdapter(mAdapter);
            var manager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            ListView.SetLayoutManager(manager);

            // Compared with true so a null value also shows the button.
            if (ViewModel.IsCheckSignButtonHidden == true)
            {
                Button.Visibility = ViewStates.Gone;
            }
            else
            {
                Button.Visibility = ViewStates.Visible;
                // Unsubscribe before subscribing so repeated updateInfo calls leave exactly one
                // click handler.
                Button.Click -= ClickOnCheckSign;
                Button.Click += ClickOnCheckSign;
            }
        }

        private void ClickOnCheckSign(object sender, System.EventArgs args)
        {
            // The command runs with no parameter; the fragment redraws only when the view model
            // raises SignVerifyResult.
            ViewModel.SignVerifyCommand.Execute();
        }

        /// <summary>
        /// Warning maps to yellow and Success to light green; every other status, including unknown
        /// ones, maps to magenta, matching the error icon below.
        /// </summary>
        private int getBackgroundColor(SignVerifyStatus status)
        {
            int res;

            switch (status)
            {
                case SignVerifyStatus.Warning:
                    res = Resource.Color.yellow;
                    break;
                case SignVerifyStatus.Confirmed:
                    res = Resource.Color.light_green;
                    break;
                default: 
                    res = Resource.Color.magenta;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Mirrors getBackgroundColor: Warning and Confirmed pick their own drawables, and every
        /// other status gets the error drawable.
        /// </summary>
        private Drawable getIconDrawable(SignVerifyStatus status)
        {
            int res;

            switch (status)
            {
                case SignVerifyStatus.Warning:
                    res = Resource.Drawable.drawable_status_warning;
                    break;
                case SignVerifyStatus.Confirmed:
                    res = Resource.Drawable.drawable_status_success;
                    break;
                default:
                    res = Resource.Drawable.drawable_status_error;
                    break;
            }

            // Context.GetDrawable needs API 21 or higher.
            return Context.GetDrawable(res);
        }

        /// <summary>
        /// Falls back to the app-wide current activity when the fragment has none. Either way the
        /// cast yields null if that activity is not a BusyCapableView, and the two handlers below
        /// then do nothing.
        /// </summary>
        private BusyCapableView ParentActivity => Activity == null ? AppCondition.Instance.CurrentActivity as BusyCapableView : Activity as BusyCapableView;

        /// <summary>
        /// Attached to the view model's OnBusyStart event; passes sender and message through
        /// unchanged.
        /// </summary>
        public void ShowLoadingIndicator(object sender, StringEventArgs e)
        {
            ParentActivity?.ShowLoadingIndicator(sender, e);
        }

        public void HideLoadingIndicator(object sender, System.EventArgs e)
        {
            ParentActivity?.HideLoadingIndicator(sender, e);
        }
    }
}
