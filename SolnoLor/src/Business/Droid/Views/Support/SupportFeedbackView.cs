/*
 * Rating screen for support feedback, with a horizontal row of stars drawn by FeedbackStarsAdapter
 * and this fragment passed to it as the click listener. A tap turns the star's position into a
 * rating and writes it to both the adapter and the view model. The view model's RateValue change
 * notification then keeps the adapter in step and opens the keyboard on the comment field the
 * first time.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.InputMethods;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using Fragment = Android.Support.V4.App.Fragment;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace SolnoLor.Business.Droid.Views.Support
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.business.droid.views.support.SupportFeedbackView")]
	public class SupportFeedbackView : BusyCapableMvxFragment<SupportFeedbackViewModel>, View.IOnClickListener
	{
		[BindView(Resource.Id.stars_recycler)]
		private RecyclerView _starsRecycler;

		private FeedbackStarsAdapter _starsAdapter;
		private TextInputLayout _enterComment;
		/// <summary>
		/// Set once the keyboard has been shown, so later rating changes do not reopen it.
		/// </summary>
		private bool _isShowKeyboard;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = base.OnCreateView(inflater, container, savedInstanceState);
			view = this.BindingInflate(Resource.Layout.item_support_feedback, null);

			Cheeseknife.Bind(this, view);

			_starsRecycler.SetLayoutManager(new LinearLayoutManager(ParentActivity, LinearLayoutManager.Horizontal, false));
			_starsAdapter = new FeedbackStarsAdapter(this);
			_starsRecycler.SetAdapter(_starsAdapter);
			// Starts the stars at the view model's current rating so an earlier choice stays
			// visible.
			_starsAdapter.CurrentRating = ViewModel.RateValue;

			_enterComment = view.FindViewById<TextInputLayout>(Resource.Id.et_comment);
			_enterComment.OnFocusChangeListener = this;

			ViewModel.PropertyChanged += OnPropertyChanged;

			return view;
		}

		/// <summary>
		/// Gives the view focus, then asks the input method manager to show the soft keyboard.
		/// Nothing more happens if that service is not an InputMethodManager.
		/// </summary>
		public void ShowKeyboard(View vew)
		{
			vew.RequestFocus();
			if (ParentActivity.GetSystemService(Android.Content.Context.InputMethodService) is InputMethodManager inputMethodManager)
			{
				inputMethodManager.ShowSoftInput(vew, ShowFlags.Implicit);
				inputMethodManager.ToggleSoftInput(ShowFlags.Implicit, HideSoftInputFlags.ImplicitOnly);
			}			
		}

		private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(SupportFeedbackViewModel.RateValue))
			{
				// When the change came from OnClick the adapter already holds the value. It is
				// only reassigned for changes made elsewhere.
				if (_starsAdapter.CurrentRating != ViewModel.RateValue)
				{
					_starsAdapter.CurrentRating = ViewModel.RateValue;
				}

				if (!_isShowKeyboard)
				{
					ShowKeyboard(_enterComment);
					_isShowKeyboard = true;
				}
			}
		}

		public void OnClick(View v)
		{			
			if (_starsAdapter != null)
			{
				// Positions are zero-based, so tapping the third star (position 2) gives a rating
				// of 3.
				var position = _starsRecycler.GetChildAdapterPosition(v);
				_starsAdapter.CurrentRating = position + 1;
				ViewModel.RateValue = position + 1;
			}			
		}

		public override bool ReplaceFragment => true;		
	}
}
