using System;

using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Views.About;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using Android.Content;
using AlertDialog = Android.App.AlertDialog;

namespace SolnoLor.Client.Droid.Views
{
	/// <summary>
	/// Hosted in the unauthorized host's content frame; as a cacheable back-stack fragment it may
	/// be reused, so handlers wired in OnCreateView must not assume a fresh instance.
	/// </summary>
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, ViewModelType = typeof(LoginViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.LoginView")]
	public class LoginView : BusyCapableMvxFragment<LoginViewModel>
	{
		private static string TAG = nameof(LoginView);

		Button _loginButton;
		Button _mapButton;
		bool _showTutorial;
		int _tutorialPage;
		FirstUsageViewPager _tutorialPager;

		public override bool ToolbarVisible => false;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			// The view from the base call is discarded and replaced by the binding-inflated
			// layout, so bindings in fragment_login are attached to the view actually returned.
			view = this.BindingInflate(Resource.Layout.fragment_login, null);

			var textView = view.FindViewById<TextView>(Resource.Id.login_title);
			var loginButton = view.FindViewById<Button>(Resource.Id.login_button);
			var changePasswordButton = view.FindViewById<Button>(Resource.Id.forgot_password_button);
			var userRegistrationButton = view.FindViewById<Button>(Resource.Id.registration_button);
			var mapButton = view.FindViewById<Button>(Resource.Id.map_button);

			// Fonts are applied by asset path; a missing font file or a null view from the layout
			// would surface here, before any click handler is wired.
			CustomFontHelper.ChangeStandartFont(textView, "fonts/Roboto-Medium.ttf");
			CustomFontHelper.ChangeStandartFont(loginButton, "fonts/Roboto-Medium.ttf");
			CustomFontHelper.ChangeStandartFont(changePasswordButton, "fonts/Roboto-Regular.ttf");
			CustomFontHelper.ChangeStandartFont(userRegistrationButton, "fonts/Roboto-Regular.ttf");
			CustomFontHelper.ChangeStandartFont(mapButton, "fonts/Roboto-Regular.ttf");

			// Button to enter In-App
			_loginButton = view.FindViewById<Button>(Resource.Id.login_button);
			// The handler goes through GoToAuth so a null ViewModel is ignored instead of throwing
			// on click.
			_loginButton.Click += (sender, e) => GoToAuth();

			// Кнопка "Карта"
			_mapButton = view.FindViewById<Button>(Resource.Id.map_button);
			// The async lambda awaits nothing, so OpenMap runs synchronously on the click.
			_mapButton.Click += async (sender, e) => OpenMap();

			var userRegistrationHyperLink = view.FindViewById<TextView>(Resource.Id.user_singin_hyperlink);

			var viewModel = this.ViewModel;

			if (viewModel != null)
			{
				if (userRegistrationHyperLink != null)
				{
					// The underlined span is built only when both the view model and the hyperlink
					// view exist; without either the text is left as laid out.
					var spanString = new SpannableString(viewModel.StringResourcesProvider["PleaseRegister"]);
					spanString.SetSpan(new UnderlineSpan(), 0, spanString.Length(), SpanTypes.None);
				}
			}

			var versionTV = view.FindViewById<TextView>(Resource.Id.versionTV);
			// versionTV is assumed present in the layout; a null here throws during view creation.
			versionTV.Text = AppCondition.Version;

			// On the first start the tutorial slides page in front of the login buttons, which
			// follow the last slide as the pager's page index 4. A view made again for the same
			// fragment (back from another screen) shows the slides only while the login page has
			// not been reached, from the page it showed.
			_showTutorial = _showTutorial || ViewModel?.IsFirstLaunch == true;
			if (_showTutorial && _tutorialPage < FirstUsageTutorialAdapter.LoginPage)
			{
				var tutorial = this.BindingInflate(Resource.Layout.view_first_usage_tutorial, null);
				_tutorialPager = tutorial.FindViewById<FirstUsageViewPager>(Resource.Id.view_pager);
				_tutorialPager.Adapter = new FirstUsageTutorialAdapter(ChildFragmentManager, this, _tutorialPager, view);
				_tutorialPager.SetCurrentItem(_tutorialPage, false);
				_tutorialPager.PageSelected += (sender, e) => _tutorialPage = e.Position;
				return tutorial;
			}

			return view;
		}

		/// <summary>
		/// Four slides (slideNumber 1 to 4, the fourth with the login button), then the login page.
		/// </summary>
		class FirstUsageTutorialAdapter : Android.Support.V4.App.FragmentStatePagerAdapter
		{
			static readonly int[] Slides =
			{
				Resource.Drawable.tutorial_slide_one, Resource.Drawable.tutorial_slide_two,
				Resource.Drawable.tutorial_slide_three, Resource.Drawable.tutorial_slide_four
			};

			readonly LoginView _loginView;
			readonly FirstUsageViewPager _pager;
			readonly View _loginPage;

			public FirstUsageTutorialAdapter(Android.Support.V4.App.FragmentManager fm, LoginView loginView, FirstUsageViewPager pager, View loginPage) : base(fm)
			{
				_loginView = loginView;
				_pager = pager;
				_loginPage = loginPage;
			}

			public const int LoginPage = 4;

			public override int Count => Slides.Length + 1;

			public override Android.Support.V4.App.Fragment GetItem(int position)
			{
				if (position == Slides.Length)
				{
					return new LoginPageFragment { Page = _loginPage };
				}
				var arguments = new Bundle();
				arguments.PutInt("slide_draw_id", Slides[position]);
				arguments.PutInt("slideNumber", position + 1);
				return new FirstUsageTutorialPageFragment
				{
					Arguments = arguments,
					LoginVm = _loginView.ViewModel,
					LoginView = _loginView,
					ParentViewPager = _pager
				};
			}
		}

		/// <summary>
		/// The pager's last page: the login buttons.
		/// </summary>
		class LoginPageFragment : Android.Support.V4.App.Fragment
		{
			public View Page { get; set; }

			public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
			{
				return Page;
			}
		}

		/// <summary>
		/// The tutorial pages leave with the view, so a view made again finds no pages of the old
		/// pager.
		/// </summary>
		public override void OnDestroyView()
		{
			if (_tutorialPager != null)
			{
				_tutorialPager.Adapter = null;
				_tutorialPager = null;
			}
			base.OnDestroyView();
		}

		void OpenMap()
		{
			// Карта
			if (this.ViewModel != null)
			{
				this.ViewModel.ShowMapsObjectsCommand.Execute(null);
			}
		}

		void GoToAuth()
		{
			// Переход на форму входа
			if (this.ViewModel != null)
			{
				this.ViewModel.ShowAuthFormCommand.Execute(null);
			}
		}


		#region перехватываем кнопку Назад

		/// <summary>
		/// Нажимаем кнопку назад - приложение не закрывается, вместо этого открывается домашний экран
		/// </summary>
		public override bool OnBackPressed()
		{
			// Back starts the home screen as a new task instead of popping this fragment, so the
			// app stays alive behind the launcher.
			var intent = new Intent(Intent.ActionMain);
			intent.AddCategory(Intent.CategoryHome);
			intent.SetFlags(ActivityFlags.NewTask);
			StartActivity(intent);
			// Returning true marks Back as handled, so the host does not also pop the back stack.
			return true;
		}


		#endregion

		public override void OnStart()
		{
			base.OnStart();

			// The root warning is shown once per AppCondition instance, even though OnStart runs
			// each time the fragment becomes visible.
			if (!AppCondition.Instance.AlertAlredyShown && AppCondition.Instance.IsRoot)
			{
				var alert = new AlertDialog.Builder(ParentActivity);
				alert.SetTitle("Внимание!");
				alert.SetMessage("Если на вашем устройстве включены root-права, приложение может работать нестабильно из-за проксирования интернет-соединения.");
				alert.SetPositiveButton("Продолжить", delegate { });

				alert.Create().Show();
				// The flag is set right after Show, not on dismissal, so rotating or leaving the
				// screen before tapping the button does not bring the dialog back.
				AppCondition.Instance.AlertAlredyShown = true;
			}
		}

		public override void OnViewModelSet ()
		{
			base.OnViewModelSet ();
			// The subscription made here is removed in OnDestroy; both sides use the same
			// ViewModel, so it must not be replaced in between.
			ViewModel.OnRevoke += OnRevoke;
		}

		public override void OnDestroy ()
		{
			base.OnDestroy ();
			// Unsubscribe after base.OnDestroy; ViewModel must still be non-null at this point.
			ViewModel.OnRevoke -= OnRevoke;
		}

		void OnRevoke ()
		{
			// Any failure cancelling notifications is only logged, so a revoke never crashes the
			// view.
			try
			{
				((NotificationManager)Context.GetSystemService(Context.NotificationService)).CancelAll();
			}
			catch (Exception ex)
			{
				Android.Util.Log.Debug(TAG, string.Format("{0}\n{1}", ex.Message, ex.StackTrace));
			}
		}
	}
}
