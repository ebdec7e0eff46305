/*
 * Hosts the main screen: a drawer activity that shows MvvmCross fragments in content_frame, and a
 * catalog fragment that lists one category's services. RootView fills its drawer menu from
 * RootViewModel and keeps the burger badge in step with the view model's BadgeContainer. It
 * rebuilds the toolbar for whichever fragment is on top and chooses where the hardware back button
 * goes. CatalogCategoryServicesView merges the view model's filtered passports, subcategories and
 * regional services into one list with synthetic header rows. It rebuilds that list whenever one
 * of those filtered collections changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using CheeseBind;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Caching;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Client.Droid.Views.Service;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Entities.Catalog;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Client.Droid.Views.Interface;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
	/// <summary>
	/// SingleTop makes Android deliver a new intent to the existing instance when this activity is
	/// already on top, instead of creating a second one.
	/// </summary>
	[Activity(
		Name = "solnolor.client.droid.views.RootView",
		LaunchMode = LaunchMode.SingleTop,
		Theme = "@style/AppTheme.NoActionBar"
	)]
	public class RootView : BusyCapableView
	{
		private const string TAG = "RootView";
		/// <summary>
		/// Set only in SetNavigationDrawer, for a tablet in landscape. While it is true, Show and
		/// OnStop leave the drawer open and no drawer toggle is created.
		/// </summary>
		private bool isDrawerLocked;
		private RootMenuRecyclerAdapter _rootMenuRecyclerAdapter;

		/// <summary>
		/// When true, OnBackPressed returns at once and the back press does nothing.
		/// </summary>
		public bool BlockHardwareBackPressed
		{
			get;
			set;
		}

		/// <summary>
		/// Stays null while the drawer is locked open, which is why OnPostCreate and
		/// OnConfigurationChanged call it through the null-conditional operator.
		/// </summary>
		private CustomActionBarDrawerToggle _drawerToggle;

		/// <summary>
		/// The BindView fields are filled by Cheeseknife.Bind in OnCreate and are null before that
		/// call.
		/// </summary>
		[BindView(Resource.Id.base_drawer_layout)]
		private DrawerLayout _drawerLayout;

		[BindView(Resource.Id.toolbar)]
		private Android.Support.V7.Widget.Toolbar _toolbar;

		[BindView(Resource.Id.navigationRv)]
		private RecyclerView _recyclerView;

		[BindView(Resource.Id.burger)]
		private View _burger;

		[BindView(Resource.Id.badge)]
		private TextView _badge;

		[BindView(Resource.Id.titleAsLogo)]
		private View _titleAsLogo;

		public View Burger
		{
			get
			{
				return _burger;
			}
		}

		public DrawerLayout DrawerLayout
		{
			get
			{
				return _drawerLayout;
			}
		}

		/// <summary>
		/// Does nothing while RootVM is null. The badge is hidden when the total is zero or
		/// ServicesView is on top. Counts up to 99 are shown as is and larger ones are capped, so
		/// 42 shows "42" and 150 shows "99+".
		/// </summary>
		public void UpdateBurgerBadge()
		{
			string badge = "99+";
			if (RootVM != null)
			{
				var currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
				Utils.SetBooleanVisibility(_badge, RootVM.BadgeContainer.TotalCount != 0 && !(currentFragment is ServicesView));
				if (RootVM.BadgeContainer.TotalCount < 100)
				{
					badge = RootVM.BadgeContainer.TotalCount.ToString();
				}
				_badge.Text = badge;
			}
		}

		/// <summary>
		/// Closes the drawer before every fragment navigation so the new content is not covered. A
		/// locked-open drawer is part of the layout, so it is left alone.
		/// </summary>
		public override bool Show(MvxViewModelRequest request, Bundle bundle, Type fragmentType, MvxFragmentAttribute fragmentAttribute)
		{
			if (!isDrawerLocked && _drawerLayout != null)
			{
				_drawerLayout.CloseDrawers();
			}

			return base.Show(request, bundle, fragmentType, fragmentAttribute);
		}

		/// <summary>
		/// Everything after base.OnCreate runs in one try block, so an exception at any step is
		/// only traced and the remaining steps are skipped.
		/// </summary>
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			try
			{

				SetContentView(Resource.Layout.base_drawer_layout);

				// Must run before SetNavigationDrawer and PrepareRecyclerView, which use the bound
				// fields.
				Cheeseknife.Bind(this);

				Toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
				ToolbarTitle = FindViewById<TextView>(Resource.Id.toolbar_title);
				// PrepareActionBar reads ToolbarTitle, so both toolbar properties are assigned
				// first.
				PrepareActionBar();

				RootVM?.ViewLoaded();

				Window.SetSoftInputMode(SoftInput.StateHidden);
				AppCondition.HadLogged = true;
				ShowBlockingPopup = false;

				SetNavigationDrawer();
				// Creates _rootMenuRecyclerAdapter, which the SetItems call below and both
				// property-changed handlers need, so it has to come before the subscriptions.
				PrepareRecyclerView();

				if (RootVM != null)
				{
					if (RootVM.MenuItems != null)
					{
						_rootMenuRecyclerAdapter.SetItems(RootVM.MenuItems);
					}

					// All these subscriptions are removed again in OnDestroy.
					RootVM.PropertyChanged += RootVM_PropertyChanged;
					RootVM.BadgeContainer.PropertyChanged += RootVMBadgeContaner_PropertyChanged;
				}

				ClearPreferences();

				// Для десктопной версии - меняем вкладку, если из главной страницы открыли экран входа
				if (RootVM.SelectedSection == Section.None)
				{
					RootVM.SelectMenuBySection(Section.Main);
				}
			}
			catch (Exception ex)
			{
				Mvx.Trace(ex.ToString());
			}
		}

		/// <summary>
		/// Lets the view model close this activity. The handler ignores its bool argument and
		/// always calls Finish.
		/// </summary>
		protected override void OnViewModelSet()
		{
			base.OnViewModelSet();
			RootVM.DroidFinishRootActivity += DroidFinishRootActivity;
		}

		private void DroidFinishRootActivity(bool obj)
		{
			Finish();
		}

		/// <summary>
		/// When the top fragment sets DisableActivitySaveInstanceState, the base call is skipped,
		/// so the base activity writes nothing into outState.
		/// </summary>
		protected override void OnSaveInstanceState(Bundle outState)
		{
			var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);

			if (fragment != null && fragment is IBaseFragment baseFragment && baseFragment.DisableActivitySaveInstanceState)
			{
				return;
			}

			base.OnSaveInstanceState(outState);
		}

		/// <summary>
		/// GetPreferences returns preferences private to this activity. On each create, feedFilter
		/// is reset to 0 and feedFilterStr to an empty string. Commit writes them synchronously,
		/// and any failure is only logged.
		/// </summary>
		private void ClearPreferences()
		{
			try
			{
				var prefs = GetPreferences(FileCreationMode.Private);
				var prefEditor = prefs.Edit();
				prefEditor.PutInt("feedFilter", 0);
				prefEditor.PutString("feedFilterStr", "");
				prefEditor.Commit();
			}
			catch (Exception ex)
			{
				Log.Error("RootView.ClearPreferences", ex.Message);
			}
		}

		/// <summary>
		/// Only changes to TotalCount refresh the badge. Other property names are ignored.
		/// </summary>
		private void RootVMBadgeContaner_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(RootVM.BadgeContainer.TotalCount):
					UpdateBurgerBadge();
					break;
			}
		}

		/// <summary>
		/// A new MenuItems collection replaces every row in the drawer adapter. A change to PdDecor
		/// or Phone refreshes only the first row.
		/// </summary>
		private void RootVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				switch (e.PropertyName)
				{
					case nameof(RootVM.MenuItems):

						if (RootVM.MenuItems != null)
						{
							_rootMenuRecyclerAdapter.SetItems(RootVM.MenuItems);
						}

						break;

					case nameof(RootVM.PdDecor): // Не удалось загрузить данные о пользователе, выведем его телефон
					case nameof(RootVM.Phone):
						if (RootVM != null)
						{
							if (_rootMenuRecyclerAdapter.ItemCount > 0)
							{
								_rootMenuRecyclerAdapter.NotifyItemChanged(0);
							}

							// Runs on every PdDecor or Phone notification while PdDecor is null,
							// so the metrics event can be reported more than once.
							if (RootVM.PdDecor == null)
							{
								Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.PersonalDataLoadFailed);
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				// Exceptions from either branch are written to the debug log as a stack trace and
				// otherwise ignored.
				Log.Debug(TAG, ex.StackTrace);
			}
		}

		/// <summary>
		/// On a tablet in landscape the drawer is locked open with a transparent scrim, and neither
		/// a burger handler nor a toggle is set up. Otherwise the burger view opens or closes the
		/// left drawer, and a toggle tracks the drawer state.
		/// </summary>
		private void SetNavigationDrawer()
		{
			if (AppCondition.Instance.IsTablet && AppCondition.Instance.IsLandscape)
			{
				_drawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedOpen);
				_drawerLayout.SetScrimColor(Color.Transparent);
				isDrawerLocked = true;
			}

			if (!isDrawerLocked)
			{
				_burger.Click += (sender, e) =>
				{
					if (!_drawerLayout.IsDrawerOpen((int)GravityFlags.Left))
						_drawerLayout.OpenDrawer((int)GravityFlags.Left);
					else
						_drawerLayout.CloseDrawer((int)GravityFlags.Left);
				};

				_drawerToggle = new CustomActionBarDrawerToggle(this, _drawerLayout, _toolbar, Resource.String.open_drawer, Resource.String.close_drawer);
				// With its indicator off, the toggle draws no icon of its own in the toolbar. The
				// separate _burger view serves as the visible button.
				_drawerToggle.DrawerIndicatorEnabled = false;
				_drawerLayout.AddDrawerListener(_drawerToggle);
				_drawerToggle.SyncState();

				// Hides the soft keyboard each time the drawer finishes opening.
				_drawerToggle.DrawerOpened += (object s, ActionBarDrawerEventArgs e) => { HideKeyboard(); };
			}
			else
			{
				_drawerLayout.SetDrawerLockMode(DrawerLayout.LockModeLockedOpen);
			}
		}

		private void PrepareRecyclerView()
		{
			var layoutManager = new LinearLayoutManager(this);

			_recyclerView.SetLayoutManager(layoutManager);

			// The adapter is given RootVM directly. If the view model is not yet set, it receives
			// null.
			_rootMenuRecyclerAdapter = new RootMenuRecyclerAdapter(RootVM);
			_recyclerView.SetAdapter(_rootMenuRecyclerAdapter);
		}

		/// <summary>
		/// Null when no view model is set or when it is not a RootViewModel.
		/// </summary>
		public RootViewModel RootVM
		{
			get
			{
				return ViewModel as RootViewModel;
			}
		}

		/// <summary>
		/// Removes the three handlers added in OnCreate and OnViewModelSet, so the view model does
		/// not keep calling into a destroyed activity.
		/// </summary>
		protected override void OnDestroy()
		{
			Log.Debug(TAG, "OnDestroy");

			if (RootVM != null)
			{
				RootVM.PropertyChanged -= RootVM_PropertyChanged;
				if (RootVM.BadgeContainer != null)
				{
					RootVM.BadgeContainer.PropertyChanged -= RootVMBadgeContaner_PropertyChanged;
				}
				RootVM.DroidFinishRootActivity -= DroidFinishRootActivity;
			}

			base.OnDestroy();
		}

		/// <summary>
		/// The text title and the logo view are mutually exclusive. Passing true shows the logo and
		/// hides the title, and either view may be absent.
		/// </summary>
		public void SetTitleAsLogoEnabled(bool value)
		{
			if (ToolbarTitle != null)
			{
				Utils.SetBooleanVisibility(ToolbarTitle, !value);
			}
			if (_titleAsLogo != null)
			{
				Utils.SetBooleanVisibility(_titleAsLogo, value);
			}
		}

		/// <summary>
		/// Sets up the toolbar from the fragment in content_frame. A main-menu fragment opened with
		/// an "Id" parameter gets the burger and no up arrow. Every other fragment gets the up
		/// arrow and no burger. ServicesView shows the logo instead of calling PrepareTitle.
		/// </summary>
		public override void PrepareActionBar()
		{
			CreateToolbar();

			var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
			bool isServicesView = fragment is ServicesView;
			SetTitleAsLogoEnabled(isServicesView);

			// True only when the fragment's initial request carries an "Id" parameter. A fragment
			// that is not an IBaseFragment, a null request or null ParameterValues all give false.
			bool isServicePage = (fragment as IBaseFragment)?.GetInitialRequest()?.ParameterValues?.ContainsKey("Id") ?? false;

			if (fragment is IMainMenuItem && isServicePage)
			{
				Utils.SetBooleanVisibility(_burger, true);
				// Matches UpdateBurgerBadge, which also hides the badge while ServicesView is on
				// top.
				Utils.SetBooleanVisibility(_badge, !isServicesView);
				SupportActionBar.SetHomeButtonEnabled(false);
				SupportActionBar.SetDisplayHomeAsUpEnabled(false);
				SupportActionBar.SetDisplayShowHomeEnabled(false);
				ToolbarTitle.SetPadding(Utils.GetPixels(20), 0, 0, 0);
			}
			else
			{
				Utils.SetBooleanVisibility(_burger, false);
				SupportActionBar.SetHomeButtonEnabled(true);
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				SupportActionBar.SetDisplayShowHomeEnabled(true);
				ToolbarTitle.SetPadding(Utils.GetPixels(0), 0, 0, 0);
			}

			if (fragment is IBaseFragment baseFragment && !isServicesView)
			{
				baseFragment.PrepareTitle();
			}
		}

		/// <summary>
		/// Syncs the toggle after the activity state has been restored, so the toggle matches the
		/// drawer. The toggle is null when the drawer is locked.
		/// </summary>
		protected override void OnPostCreate(Bundle savedInstanceState)
		{
			base.OnPostCreate(savedInstanceState);
			_drawerToggle?.SyncState();
		}

		protected override void OnStart()
		{
			base.OnStart();
			// Notifies the view model each time the activity becomes visible, not only on first
			// creation.
			RootVM?.Activated();
		}

		protected override void OnStop()
		{
			base.OnStop();
			// Closes an unlocked drawer so that, on return, the content is shown rather than the
			// menu.
			if (!isDrawerLocked && _drawerLayout != null)
			{
				_drawerLayout.CloseDrawers();
			}
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
			_drawerToggle?.OnConfigurationChanged(newConfig);
		}

		/// <summary>
		/// Checks run in order: the blocking flag first, then the root screens, then a main-menu
		/// service page. If none of these applies, the default back behaviour finishes or pops as
		/// usual.
		/// </summary>
		public override void OnBackPressed()
		{
			if (BlockHardwareBackPressed)
			{
				return;
			}

			var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);

			if (fragment is IBaseFragment baseFragment && fragment is MvxFragment)
			{
				bool isServicePage = baseFragment?.GetInitialRequest()?.ParameterValues?.ContainsKey("Id") ?? false;
				var mvxFragment = fragment as MvxFragment;

				if (mvxFragment.ViewModel is ServicesViewModel ||
					(mvxFragment.ViewModel is LoginViewModel) ||
					(mvxFragment.ViewModel is UserPincodeViewModel))
				{
					// On the services, login or PIN screens, back starts the home screen instead
					// of finishing, so this activity stays in its task behind the launcher.
					var homeIntent = new Intent(Intent.ActionMain);
					homeIntent.AddCategory(Intent.CategoryHome);
					homeIntent.SetFlags(ActivityFlags.NewTask);
					StartActivity(homeIntent);
					return;
				}

				// Requires more than one back-stack entry. With a single entry, the press falls
				// through to base.OnBackPressed.
				if (fragment is IMainMenuItem && isServicePage && SupportFragmentManager.BackStackEntryCount > 1)
				{
					// Pops entries one by one until a ServicesView is on top. If no ServicesView
					// is left in the stack, the loop stops once nothing more can be popped.
					while (!(fragment is ServicesView))
					{
						if (!SupportFragmentManager.PopBackStackImmediate())
						{
							break;
						}
						fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame);
					}
					// Returns whether or not a ServicesView was reached, so base.OnBackPressed is
					// never called after the loop.
					return;
				}
			}

			base.OnBackPressed();
		}

		protected override void OnPause()
		{
			base.OnPause();
		}

		protected override void OnResume()
		{
			base.OnResume();
		}
	}

	/// <summary>
	/// Экран Каталога услуг - по Категории
	/// </summary>
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogCategoryServicesViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogCategoryServicesViewModel), AddToBackStack = true, IsCacheableFragment = true)]
	[Register("solnolor.client.droid.views.CatalogCategoryServicesView")]
	public class CatalogCategoryServicesView : BusyCapableMvxFragment<CatalogCategoryServicesViewModel>, ITextWatcher, TextView.IOnEditorActionListener, View.IOnFocusChangeListener, Filter.IFilterListener
	{
		/// <summary>
		/// These fields are bound against the inflated layout by Cheeseknife.Bind(this, view) in
		/// OnCreateView.
		/// </summary>
		[BindView(Resource.Id.service_search_edit)]
		protected EditText SearchEditText;

		[BindView(Resource.Id.cross_search_image_view)]
		protected ImageView SearchClearImage;

		[BindView(Resource.Id.cross_search_view)]
		protected View SearchClearView;

		[BindView(Resource.Id.search_block)]
		protected View SearchBlock;

		[BindView(Resource.Id.elements_not_found_text_view)]
		protected TextView ElementsNotFoundTextView;

		[BindView(Resource.Id.empty_services_block)]
		protected View EmptyServicesBlock;

		[BindView(Resource.Id.categories_recycler_view)]
		protected RecyclerView CategoriesRecyclerView;

		public override bool ReplaceFragment
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The layout manager is set before RefreshView, because CreateOrUpdateAdapter attaches an
		/// adapter to the RecyclerView. RefreshView fills the list only if data is already loaded.
		/// The PropertyChanged subscription handles loads that finish later.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			var view = this.BindingInflate(Resource.Layout.catalog_category_services_view, null);
			Cheeseknife.Bind(this, view);
			// AdjustPan is set on the parent activity's window, so it stays in effect for whatever
			// is shown in that activity afterwards.
			ParentActivity.Window.SetSoftInputMode(SoftInput.AdjustPan);
			SetupCleanSearchButton(view);
			SetLayoutManager();
			HasOptionsMenu = true;
			RefreshView();
			ViewModel.PropertyChanged += HandlePropertyChanged;
			HideKeyboardLocal();

			return view;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu(menu, inflater);
			// Clears items added by the activity or earlier fragments before inflating, so only
			// the headset menu remains.
			menu.Clear();
			inflater.Inflate(Resource.Menu.headset_menu, menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Resource.Id.headset_menu_item)
			{
				// Runs HeadsetCommand with a null parameter. The base handler still runs, and its
				// result is returned.
				ViewModel.HeadsetCommand.Execute(null);
			}
			return base.OnOptionsItemSelected(item);
		}

		private void SetLayoutManager()
		{
			var layoutManager = new LinearLayoutManager(ParentActivity);
			CategoriesRecyclerView.SetLayoutManager(layoutManager);

			// The listener is given SearchBlock and the layout manager. Its OnEnd handler does
			// nothing.
			var scrollListener = new SearchHeaderScrollListener(SearchBlock, layoutManager);
			scrollListener.OnEnd += (sender, e) => { };
			CategoriesRecyclerView.AddOnScrollListener(scrollListener);
		}

		/// <summary>
		/// Does nothing unless the activity, the view model and loaded data are all present. It
		/// resets the not-found text and rebuilds the adapter. It then switches to the
		/// empty-category message when the merged list is empty and no search text is set.
		/// </summary>
		private void RefreshView()
		{
			if (ParentActivity != null && ViewModel != null && ViewModel.IsDataLoaded)
			{
				ParentActivity.InvalidateOptionsMenu();
				ElementsNotFoundTextView.Text = StringResources.FrguSearchEmptyMessage;
				CreateOrUpdateAdapter();

				if (!ViewModel.IsDataLoaded)
				{
					Utils.SetBooleanVisibility(EmptyServicesBlock, false);
					return;
				}
				else if (GetUnionServices().Count() == 0 && string.IsNullOrEmpty(ViewModel.SearchText))
				{
					ElementsNotFoundTextView.Text = "В этой категории отсутствуют услуги";
					UpdateViewsVisibility(false);
				}

				PrepareTitle();
			}
		}

		/// <summary>
		/// Each notification from any of the three filtered collections rebuilds the whole merged
		/// list. IsRegionDefined only invalidates the options menu.
		/// </summary>
		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(ViewModel.IsRegionDefined):
					ParentActivity.InvalidateOptionsMenu();
					break;

				case nameof(ViewModel.SubCategoriesFiltered):
				case nameof(ViewModel.PassportsFiltered):
				case nameof(ViewModel.RegionalServicesFiltered):
					ElementsNotFoundTextView.Text = StringResources.FrguSearchEmptyMessage;
					CreateOrUpdateAdapter();

					if (!ViewModel.IsDataLoaded)
					{
						Utils.SetBooleanVisibility(EmptyServicesBlock, false);
					}
					else if (GetUnionServices().Count() == 0 &&
						string.IsNullOrEmpty(ViewModel.SearchText))
					{
						ElementsNotFoundTextView.Text = "В этой категории отсутствуют услуги";
						UpdateViewsVisibility(false);
					}
					break;

				case nameof(ViewModel.PageTitle):
					PrepareTitle();
					break;
			}
		}

		/// <summary>
		/// The list and the empty block are never visible together.
		/// </summary>
		private void UpdateViewsVisibility(bool isServicesVisible)
		{
			Utils.SetBooleanVisibility(CategoriesRecyclerView, isServicesVisible);
			Utils.SetBooleanVisibility(EmptyServicesBlock, !isServicesVisible);
		}

		/// <summary>
		/// Reuses the adapter already attached to the RecyclerView and creates one only on the
		/// first call. The items are then replaced, together with the region flag.
		/// </summary>
		public void CreateOrUpdateAdapter()
		{
			var adapter = (CatalogCategoryServicesRecyclerAdapter)CategoriesRecyclerView.GetAdapter();
			if (adapter == null)
			{
				adapter = new CatalogCategoryServicesRecyclerAdapter(ParentActivity, ViewModel, SearchBlock);
				CategoriesRecyclerView.SetAdapter(adapter);
			}

			var allServices = GetUnionServices();
			adapter.SetItems(allServices, ViewModel.IsRegionDefined);
			UpdateViewsVisibility(allServices.Count != 0);
		}

		/// <summary>
		/// Builds the list in a fixed order: a RegionInfoMock, then passports, then non-empty
		/// subcategories, then a RegionHeaderMock and the regional services. For example, 2
		/// passports, 3 subcategories with one empty, and 2 regional services give RegionInfo, P1,
		/// P2, S1, S2, RegionHeader, R1, R2, which is 8 items.
		/// </summary>
		private List<object> GetUnionServices()
		{
			var allServices = new List<object>();

			allServices.Add(new CatalogCategoryServicesRecyclerAdapter.RegionInfoMock());

			if (ViewModel.PassportsFiltered != null)
			{
				allServices.AddRange(ViewModel.PassportsFiltered);
			}

			if (ViewModel.SubCategoriesFiltered != null)
			{
				allServices.AddRange(ViewModel.SubCategoriesFiltered.Where(x => x.IsNotEmptyPassportsOrChildren));
			}

			// The region header is added only when there is at least one regional service.
			if ((ViewModel.RegionalServicesFiltered?.Count ?? 0) > 0)
			{
				allServices.Add(new CatalogCategoryServicesRecyclerAdapter.RegionHeaderMock());
			}

			if (ViewModel.RegionalServicesFiltered != null)
			{
				allServices.AddRange(ViewModel.RegionalServicesFiltered);
			}

			return allServices;
		}

		/// <summary>
		/// Copies text already present in the field into ViewModel.SearchText. The clear button
		/// empties the field and hides the keyboard.
		/// </summary>
		private void SetupCleanSearchButton(View view)
		{
			if (!string.IsNullOrEmpty(SearchEditText.Text))
			{
				ViewModel.SearchText = SearchEditText.Text;
			}

			SearchClearView.Click += (sender, e) =>
			{
				SearchEditText.Text = "";
				HideKeyboardLocal();
			};
		}

		/// <summary>
		/// Returns the placeholder bitmap when the category or its URL is null, when the download
		/// is empty, or when any exception is thrown. DownloadData blocks the calling thread until
		/// the download finishes.
		/// </summary>
		private Bitmap GetImageBitmapFromUrl(CatalogCategory catalogCategory)
		{
			Bitmap imageBitmap = null;
			if (catalogCategory == null || catalogCategory.ImageUrl == null)
			{
				imageBitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.illustration_placeholder_rectangle);
				return imageBitmap;
			}

			using (var webClient = new System.Net.WebClient())
			{
				try
				{
					var imageBytes = webClient.DownloadData(catalogCategory.ImageUrl);

					if (imageBytes != null && imageBytes.Length > 0)
					{
						imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
					}
					else
					{
						//здесь дефолтный баннер для категории
						imageBitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.illustration_placeholder_rectangle);
					}
					return imageBitmap;
				}
				catch (Exception)
				{   //здесь дефолтный баннер для категории
					imageBitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.illustration_placeholder_rectangle);
					return imageBitmap;
				}
			}
		}

		private void HideKeyboardLocal()
		{
			HideKeyboard();
		}

		/// <summary>
		/// Hides the keyboard only for the Search action, but returns true for every action, so the
		/// editor event is always consumed.
		/// </summary>
		public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
		{
			if (actionId == ImeAction.Search)
				HideKeyboardLocal();
			return true;
		}

		/// <summary>
		/// Shows the cursor on focus only when the field is empty. Focus with text present leaves
		/// the cursor state unchanged, and losing focus hides it.
		/// </summary>
		public void OnFocusChange(View v, bool hasFocus)
		{
			if (v.Id == SearchEditText.Id)
			{
				if (hasFocus && !string.IsNullOrEmpty(SearchEditText.Text))
				{
					return;
				}
				SearchEditText.SetCursorVisible(hasFocus);
			}
		}

		/// <summary>
		/// Calls Filter, which only updates the clear-button visibility and does not filter the
		/// list.
		/// </summary>
		public void AfterTextChanged(IEditable s)
		{
			Filter();
		}

		public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
		{
		}

		public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
		{
		}

		private void Filter()
		{
			var text = SearchEditText.Text;
			// The clear view and its image are shown only while the search field holds text.
			Utils.SetBooleanVisibility(SearchClearView, !string.IsNullOrEmpty(text));
			Utils.SetBooleanVisibility(SearchClearImage, !string.IsNullOrEmpty(text));
		}

		/// <summary>
		/// A count of 0 hides the list and shows the not-found text. Any positive count does the
		/// reverse.
		/// </summary>
		public void OnFilterComplete(int count)
		{
			Log.Debug("CatalogCategoryServicesView", count.ToString());
			Utils.SetBooleanVisibility(CategoriesRecyclerView, count > 0);
			Utils.SetBooleanVisibility(ElementsNotFoundTextView, count == 0);
		}
	}
}
