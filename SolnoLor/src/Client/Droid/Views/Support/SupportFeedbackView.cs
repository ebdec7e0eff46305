/*
 * Lets the user rate support with a horizontal row of stars and write a comment. Star taps reach
 * OnClick, which turns the tapped row position into a rating and writes it to both the stars
 * adapter and ViewModel.RateValue. The RateValue change comes back through OnPropertyChanged. That
 * handler keeps the adapter in step when the value was set elsewhere. On the first rating only, it
 * also focuses the comment field and opens the soft keyboard.
 */
using System.ComponentModel;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using CheeseBind;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;

using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;


namespace SolnoLor.Client.Droid.Views.Support
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, ViewModelType = typeof(SupportFeedbackViewModel), IsCacheableFragment=true)]
    [Register("solnolor.client.droid.views.support.SupportFeedbackView")]
    public class SupportFeedbackView : BusyCapableMvxFragment<SupportFeedbackViewModel>, View.IOnClickListener
    {
        [BindView(Resource.Id.fragment_support_feedback_recycler)]
        private RecyclerView _starsRecycler;

        private FeedbackStarsAdapter _starsAdapter;
        private TextInputLayout _enterComment;

        /// <summary>
        /// Set after the first RateValue change, so the keyboard is opened at most once per
        /// fragment instance.
        /// </summary>
        private bool _isShowKeyboard;

        public override bool ReplaceFragment => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            view = this.BindingInflate(Resource.Layout.fragment_support_feedback, null);

            Cheeseknife.Bind(this, view);
            
            _starsRecycler.SetLayoutManager(new LinearLayoutManager(ParentActivity, LinearLayoutManager.Horizontal, false));
            _starsAdapter = new FeedbackStarsAdapter(this, false);
            _starsRecycler.SetAdapter(_starsAdapter);
            // Seeds the adapter with the view model's current rating before any change events
            // arrive.
            _starsAdapter.CurrentRating = ViewModel.RateValue;
            
            _enterComment = view.FindViewById<TextInputLayout>(Resource.Id.support_feedback_comment);
            _enterComment.OnFocusChangeListener = this;

            ViewModel.PropertyChanged += OnPropertyChanged;

            return view;
        }

        public void ShowKeyboard(View vew)
        {
            // Focus is requested first so the input method has a target view.
            vew.RequestFocus();
            if (ParentActivity.GetSystemService(Context.InputMethodService) is InputMethodManager imm)
            {
                imm.ShowSoftInput(vew, ShowFlags.Implicit);
                imm.ToggleSoftInput(ShowFlags.Implicit, HideSoftInputFlags.ImplicitOnly);
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;

            switch (propertyName)
            {
                case "RateValue":
                    // Skips the assignment when OnClick has already put the same value on the
                    // adapter.
                    if (_starsAdapter.CurrentRating != ViewModel.RateValue)
                        _starsAdapter.CurrentRating = ViewModel.RateValue;
                    
                    if (!_isShowKeyboard)
                    {
                        ShowKeyboard(_enterComment);
                        _isShowKeyboard = true;
                    }

                    break;
            }
        }

        public void OnClick(View v)
        {
            if (_starsAdapter != null)
            {
                // The adapter position is zero-based, so position 0 gives one star and position 4
                // gives five. A view the recycler no longer holds yields -1, and so a rating of 0.
                var position = _starsRecycler.GetChildAdapterPosition(v);
                _starsAdapter.CurrentRating = position + 1;
                ViewModel.RateValue = position + 1;
            }
        }

    }
}
