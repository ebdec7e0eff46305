/*
 * Shows a filter form: a RecyclerView driven by KndFilterAdapter over the view model, a status
 * field, and apply and reset buttons that run view-model commands. The view listens to the view
 * model's PropertyChanged and to its FilterStatuses collection. Each change to the statuses
 * rebuilds a snapshot list for the picker dialog and reshapes the status field according to how
 * many statuses exist. A picked status goes back only through SelectStatusItemCommand, and the
 * field text follows SelectedStatusItem notifications. Button and status display are refreshed
 * again on each resume.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Dialogs;
using SolnoLor.Business.Droid.Extensions.Adapters.KND;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.Business.ViewModels.Knd;
using SolnoLor.Common.ViewModels;
using static Android.Support.Design.Widget.TextInputLayout;
using static Android.App.ActionBar;
using System.Collections.Specialized;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Business.Droid.Views.Knd
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(KndFilterViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.knd.KndFilterView")]
    public class KndFilterView : BusyCapableMvxFragment<KndFilterViewModel>
    {
        private KndFilterAdapter _adapter;

        [BindView(Resource.Id.list_search_results)]
        protected RecyclerView ListView;

        [BindView(Resource.Id.resetButton)]
        protected Button resetButton;

        [BindView(Resource.Id.applyButton)]
        protected Button applyButton;

        [BindView(Resource.Id.statusEditText)]
        protected EditText statusEditText;

        [BindView(Resource.Id.statusInputLayout)]
        protected TextInputLayout statusInputLayout;

        [BindView(Resource.Id.buttonsContainer)]
        protected View ButtonsContainer;

        public List<KndFilterStatusItem> dialogItems { get; private set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps this fragment instance across configuration changes, so state such as
            // dialogItems survives a rotation while the view itself is rebuilt.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.view_knd_filter, null);
            Cheeseknife.Bind(this, view);

            // The status field is display-only text; with focus off, a tap never opens the
            // keyboard. initStatusFilterField re-enables clicking only when there are several
            // statuses.
            statusEditText.Clickable = false;
            statusEditText.Focusable = false;
            statusEditText.FocusableInTouchMode = false;
            
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var layoutManager = new LinearLayoutManager(Context, LinearLayout.Vertical, false);
            ListView.SetLayoutManager(layoutManager);
            _adapter = new KndFilterAdapter(ViewModel);

            applyButton.Click += (sender, args) =>
            {
                ViewModel.ApplyFilterCommand.Execute();
            };
            resetButton.Click += (sender, args) =>
            {
                ViewModel.ResetFilterCommand.Execute();
            };

            // Status choices arrive through this collection; FilterStatuses_CollectionChanged
            // rebuilds the dialog list and the field's form on every change.
            ViewModel.FilterStatuses.CollectionChanged += (FilterStatuses_CollectionChanged);

            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            
            ListView.SetAdapter(_adapter);
        }
        
        public override void OnResume()
        {
            base.OnResume();

            UpdateButtonsVisibility();

            updateStatusTitle();
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.SelectedStatusItem):
                    updateStatusTitle();
                    break;
                    
                case nameof(ViewModel.ApplyButtonVisible):
                case nameof(ViewModel.ResetButtonVisible):
                    UpdateButtonsVisibility();
                    break;
            }
        }

        private void updateStatusTitle()
        {
            // Shows the selected status as text only when it carries a value; a null selection, or
            // one whose Value has no value, leaves the field blank so the hint shows instead.
            statusEditText.Text = ViewModel.SelectedStatusItem != null && ViewModel.SelectedStatusItem.Value.HasValue? ViewModel.SelectedStatusItem.ToString() : "";
        }

        private void UpdateButtonsVisibility()
        {
            // Invisible rather than Gone keeps each button's space, so the other button stays in
            // place when one hides.
            applyButton.Visibility = ViewModel.ApplyButtonVisible
                ? ViewStates.Visible
                : ViewStates.Invisible;

            resetButton.Visibility = ViewModel.ResetButtonVisible
                ? ViewStates.Visible
                : ViewStates.Invisible;

            // The container is taken out of layout only when both buttons are hidden; for example,
            // Apply hidden and Reset shown keeps it Visible.
            ButtonsContainer.Visibility = ViewModel.ResetButtonVisible || ViewModel.ApplyButtonVisible
                ? ViewStates.Visible
                : ViewStates.Gone;
        }


        private void FilterStatuses_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            prepareDialogItems();
            initStatusFilterField();
        }

        private void initStatusFilterField() {

            // The count decides the field's form: 0 hides it, 1 shows the single status as fixed
            // text with no hint or background, and 2 or more makes it a tappable picker.
            var statusesCount = ViewModel.FilterStatuses.Count;
            if (statusesCount == 0)
            {
                statusInputLayout.Visibility = ViewStates.Gone;
            }
            else if (statusesCount == 1)
            {
                statusInputLayout.Visibility = ViewStates.Visible;
                statusEditText.Hint = "";
                statusInputLayout.Hint = "";
                statusEditText.Background = null;
            }
            else
            {
                statusInputLayout.Visibility = ViewStates.Visible;
                // Removing before adding keeps exactly one handler attached, because this runs on
                // every collection change.
                statusEditText.Click -= ShowStatusesDialog;
                statusEditText.Click += ShowStatusesDialog;
                statusEditText.Hint = this.Context.GetString(Resource.String.kndFilterAllStatuses);
                statusEditText.Background = this.Context.GetDrawable(Resource.Drawable.transparent);
            }

            // Focus stays off in all three cases, so a tap never brings up the keyboard.
            statusEditText.Clickable = ViewModel.FilterStatuses.Count > 1;
            statusEditText.Focusable = false;
            statusEditText.FocusableInTouchMode = false;

            updateStatusTitle();
        }

        public void ShowStatusesDialog(object sender, EventArgs args)
        {
            // Titles come from dialogItems in order, so the picked index Which maps straight back
            // to the same KndFilterStatusItem. dialogItems is filled by prepareDialogItems before
            // this handler is ever attached.
            var items = dialogItems.Select(s => s.Title).ToArray();
            var dialog = new SimpleListDialog(Context, items, GetString(Resource.String.kndFilterAllStatuses));
            dialog.OnSelectItemDone += (s, a) =>
            {
                var idx = ((DialogClickEventArgs)a).Which;
                ViewModel.SelectStatusItemCommand.Execute(dialogItems[idx]);
            };            
            dialog.Show(FragmentManager, "FilterStatus");
        }

        private void prepareDialogItems()
        {
            // A fresh copy, so the dialog's index lookup is not affected by later edits to
            // FilterStatuses until the next change event rebuilds it.
            dialogItems = new List<KndFilterStatusItem>();
            dialogItems.AddRange(ViewModel.FilterStatuses.ToList());
        }

        public override void OnStart()
        {
            base.OnStart();
            // Refreshes the list rows on each start, picking up view-model changes made while the
            // fragment was stopped.
            _adapter.NotifyDataSetChanged();
        }

        public override void OnDestroyView()
        {
            // IsRemoving separates a real exit from a view teardown during rotation, so the view
            // model is told which of the two happened.
            if (IsRemoving)
            {
                ViewModel.OnLeaveScreen();
            }
            else
            {
                ViewModel.OnAndroidScreenRotate();
            }
            base.OnDestroyView();
        }
    }
}
