/*
 * Generic base fragment that lists a detail item's sections, shows placeholder text, and shows an
 * optional bottom appeal button. OnCreateView binds the views, sets the background from the view
 * model's colour choice, and routes button clicks to the item's BottomAppealButton. It then sets
 * the button's first state and subscribes to property changes. OnStart then fills the placeholder
 * and attaches a new adapter each time the fragment starts. After creation, only changes to
 * BottomAppealButton are followed.
 */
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
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.Knd.Fragment
{
    /// <summary>
    /// The constraint lets subclasses bind a view model derived from KndAdditionalDetailViewModel.
    /// </summary>
    public class KndAdditionalDetailFragment<TViewModel> : BusyCapableMvxFragment<TViewModel> where TViewModel : KndAdditionalDetailViewModel
    {
        private const string TAG = "KNDAdditionalDetailFragment";

        [BindView(Resource.Id.recyclerView_main)]
        protected RecyclerView ListView;

        [BindView(Resource.Id.empty_info_layout)]
        protected LinearLayout EmptyLayout;

        [BindView(Resource.Id.empty_text)]
        protected TextView EmptyText;

        [BindView(Resource.Id.bottom_appealLayout)]
        protected View BottomAppealLayout;

        [BindView(Resource.Id.bottom_button)]
        protected Button BottomAppealButton;

        private KndAdditionalDetailAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.activity_knd_additional_detail, null);
            Cheeseknife.Bind(this, view);

            // Given the constraint, this match fails only when ViewModel is null, so it acts as a
            // null check.
            if (ViewModel is KndAdditionalDetailViewModel viewModel)
            {
                // White maps to white, and any other value maps to white_ish.
                view.SetBackgroundColor(Android.App.Application.Context.Resources.GetColor(viewModel.BackGroundColor == KndAdditionalDetailViewModel.KndAdditionalBackGroundColor.White ? Resource.Color.white : Resource.Color.white_ish));

            }

            BottomAppealButton.Click += (sender, args) => {
                // With no item or no button model, a click does nothing.
                ViewModel?.Item?.BottomAppealButton?.DidSelect();
            };

            // Sets the first state before subscribing, since only later changes raise
            // PropertyChanged.
            UpdateBottomButton();
            ViewModel.PropertyChanged += PropertyChanged;

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Setup runs on every start, so each return to the screen replaces the adapter and the
            // layout manager.
            Setup();
        }

        private void Setup()
        {
            var viewModel = ViewModel;

            if (viewModel == null)
                return;

            EmptyText.Text = viewModel.PlaceholderText;

            // The placeholder and the list are toggled separately: the placeholder follows
            // PlaceholderHidden, and the list is shown only when the item has at least one
            // section.
            EmptyLayout.SetBooleanVisibility(!viewModel.PlaceholderHidden);
            ListView.SetBooleanVisibility(!viewModel.Item.Sections.IsNullOrEmpty());

            _adapter = new KndAdditionalDetailAdapter(viewModel);
            ListView.SetAdapter(_adapter);
            var manager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            ListView.SetLayoutManager(manager);
        }

        private void PropertyChanged(object o, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case "BottomAppealButton":
                    UpdateBottomButton();
                    break;
            }
        }

        private void UpdateBottomButton()
        {
            // Hides the whole bottom area when the flag is false; the title is read only when the
            // button is shown, so BottomAppealButton is not touched otherwise.
            BottomAppealLayout.SetBooleanVisibility(ViewModel.Item.ShowComplaintButton);
            if (!ViewModel.Item.ShowComplaintButton)
                return;

            BottomAppealButton.Text = ViewModel.Item.BottomAppealButton.Title;
        }
    }
}
