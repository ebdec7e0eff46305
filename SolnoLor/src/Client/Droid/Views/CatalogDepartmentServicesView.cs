/*
 * Fragment showing the services of a catalog department: a header image, a search field and a
 * RecyclerView filled by CatalogDepartmentServicesAdapter. OnCreateView inflates the bound layout
 * and wires the search controls and layout manager. It fills the list at once if the view model
 * already has data, or later through OnDataLoaded. A Department change reloads the image, and a
 * ServicesFiltered change rebuilds the adapter once data is loaded. Hiding the keyboard also moves
 * focus to the banner, so the search field loses focus and hides its cursor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Widget;
using Android.OS;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Base;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Views;
using Android.Content;
using static Android.Manifest;
using Android.Util;
using Android.Text;
using SolnoLor.Common;
using Android.Views.InputMethods;
using SolnoLor.Client.Droid.Views.Base;
using Android.Support.V7.Widget;
using SolnoLor.Common.ViewModels;
using Android.Runtime;
using Android.App;
using Android.Speech;
using Com.Bumptech.Glide;
using SolnoLor.Client.Droid.Extensions;

namespace SolnoLor.Client.Droid.Views
{
    /// <summary>
    /// The fragment can appear in either host view model's content frame, is added to the back
    /// stack and is cached.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogDepartmentServicesViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [MvxFragment(typeof(UnauthorizedHostViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(CatalogDepartmentServicesViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.CatalogDepartmentServicesView")]
    public class CatalogDepartmentServicesView : BusyCapableMvxFragment<CatalogDepartmentServicesViewModel>, ITextWatcher, TextView.IOnEditorActionListener, View.IOnFocusChangeListener
    {
        private EditText _searchEditText;
        private ImageView _searchClearImage;
        private View _searchClearView;
        private View _searchBlock;
        private TextView _elementsNotFoundTextView;
        private View _banner;
        private CatalogDepartmentServicesAdapter _adapter;

        private RecyclerView _recyclerView;
        private View _emptyServicesBlock;
        /// <summary>
        /// Remembers which view model already has the OnDataLoaded handler, so recreating the view
        /// for the same view model does not add the handler again.
        /// </summary>
        private CatalogDepartmentServicesViewModel _dataLoadedSubscribedViewModel;
        public override bool ReplaceFragment { get { return true; } }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is replaced by the binding-inflated layout, and only that layout is
            // returned.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            view = this.BindingInflate(Resource.Layout.CatalogDepartmentServicesView, null);

            if (ParentActivity != null)
            {
                // AdjustPan makes the window pan rather than resize when the keyboard opens.
                ParentActivity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            }

            _banner = view.FindViewById<View>(Resource.Id.banner);
            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            _emptyServicesBlock = view.FindViewById<View>(Resource.Id.emptyServicesBlock);
            Utils.SetBooleanVisibility(_emptyServicesBlock, false);


            _searchBlock = view.FindViewById<View>(Resource.Id.catalogDepartmentSearchBlock);
            _elementsNotFoundTextView = view.FindViewById<TextView>(Resource.Id.emptyServiceListView);

            SetupSearchControl(view);
            SetupCleanSearchButton(view);

            SetLayoutManager();
            ViewModel.PropertyChanged += HandlePropertyChanged;
            if (ViewModel.IsDataLoaded)
            {
                LoadImage(view);
                UpdateAll();
            }
            // The handler is added once per view model and uses the fragment's current view.
            if (_dataLoadedSubscribedViewModel != ViewModel)
            {
                _dataLoadedSubscribedViewModel = ViewModel;
                ViewModel.OnDataLoaded += (sender, e) =>
                {
                    LoadImage(View);
                    UpdateAll();
                };
            }
            HideKeyboardLocal();

            return view;
        }

        void SetLayoutManager()
        {
            var layoutManager = new LinearLayoutManager(ParentActivity);
            _recyclerView.SetLayoutManager(layoutManager);

            // The scroll listener receives the search block and the layout manager to follow this
            // list's scrolling. Its OnEnd handler does nothing.
            var scrollListener = new SearchHeaderScrollListener(_searchBlock, layoutManager);
            scrollListener.OnEnd += (sender, e) => {
            };
            _recyclerView.AddOnScrollListener(scrollListener);
        }

        void CreateOrUpdateAdapter()
        {
            // A new adapter is built and set on every call, so the previous adapter's holders are
            // discarded. Items are set only when ServicesFiltered is non-null; otherwise the
            // adapter stays empty.
            _adapter = new CatalogDepartmentServicesAdapter(ParentActivity, ViewModel, _searchBlock);
            _recyclerView.SetAdapter(_adapter);
            if (ViewModel.ServicesFiltered != null)
            {
                _adapter.SetItems(ViewModel.ServicesFiltered);
            }
        }

        private void SetupSearchControl(View view)
        {
            _searchEditText = view.FindViewById<EditText>(Resource.Id.catalogDepartmentSearchView);
            _searchEditText.SetOnEditorActionListener(this);
            _searchEditText.AddTextChangedListener(this);
            _searchEditText.OnFocusChangeListener = this;
        }

        private void SetupCleanSearchButton(View view)
        {
            _searchClearView = view.FindViewById<View>(Resource.Id.searchClearContainer);
            _searchClearImage = view.FindViewById<ImageView>(Resource.Id.searchClearImage);

            _searchClearView.Click += (sender, e) =>
            {
                // Clearing the text fires the text watcher, and hiding the keyboard then moves
                // focus off the field.
                _searchEditText.Text = "";
                HideKeyboardLocal();
            };
        }

        private void HideKeyboardLocal()
        {
            // Focusing the banner takes focus from the search field, so OnFocusChange hides its
            // cursor before the keyboard closes.
            _banner.RequestFocus();
            HideKeyboard();
        }

        void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A Department change only reloads the image. A ServicesFiltered change rebuilds the
            // list, but is ignored until IsDataLoaded is true.
            if (e.PropertyName.Equals("Department"))
            {
                LoadImage(View);
                return;
            }
            if (e.PropertyName.Equals("ServicesFiltered"))
            {
                if(ViewModel.IsDataLoaded)
                {
                    UpdateAll();
                }                
            }
        }

        void UpdateAll()
        {
            // The search-empty message is the default, and the branches below change it only when
            // the whole catalog is empty. When data is not loaded, the empty block is hidden. When
            // data is loaded but empty offline, a fixed message is shown. When data is loaded but
            // empty online, the message and the empty block are cleared and hidden.
            _elementsNotFoundTextView.Text = StringResources.FrguSearchEmptyMessage;
            CreateOrUpdateAdapter();
            if (!ViewModel.IsDataLoaded)
            {
                Utils.SetBooleanVisibility(_emptyServicesBlock, false);
            }
            else if (ViewModel.AllServices.Count == 0 && !ViewModel.IsOnline)
            {
                _elementsNotFoundTextView.Text = "Каталог не загружен на устройство. \r\n Для просмотра услуги, проверьте доступ к интернету.";
            }
            else if (ViewModel.AllServices.Count == 0 && ViewModel.IsOnline)
            {
                _elementsNotFoundTextView.Text = "";
                Utils.SetBooleanVisibility(_elementsNotFoundTextView, false);
                Utils.SetBooleanVisibility(_emptyServicesBlock, false);
            }
        }

        private void LoadImage(View view)
        {
            if (view != null)
            {
                // The placeholder is set first, so an earlier image is not left showing while
                // Glide loads. The large image is preferred. Example: with an empty LargeImageUrl
                // and a set SmallImageUrl, the small one loads; with neither, the placeholder
                // stays.
                var imageView = view.FindViewById<ImageView>(Resource.Id.image);
                if (imageView != null)
                    imageView.SetImageResource(Resource.Drawable.img_placeholder);

                if (ViewModel != null && ViewModel.Department != null)
                {
                    var largeImageUrl = ViewModel.Department.LargeImageUrl;
                    var smallImageUrl = ViewModel.Department.SmallImageUrl;

                    if (!string.IsNullOrEmpty(largeImageUrl))
                    {
                        try
                        {
                            // Glide.With(this) ties the request to the fragment's lifecycle.
                            // Errors thrown while starting the load are ignored.
                            Glide.With(this)
                                .Load(Android.Net.Uri.Parse(largeImageUrl))
                                .Into(imageView);
                        }
                        catch (Exception) { }
                    }
                    else if (!string.IsNullOrEmpty(smallImageUrl))
                    {
                        try
                        {
                            Glide.With(this)
                                .Load(Android.Net.Uri.Parse(smallImageUrl))
                                .Into(imageView);
                        }
                        catch (Exception) { }
                    }
                }
            }
        }

        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            // Returning true consumes every editor action, so the default IME handling does not
            // run. Only the search action also hides the keyboard.
            if (actionId == ImeAction.Search)
            {
                HideKeyboardLocal();
            }
            return true;
        }

        private void HandleVoiceClick(object sender, EventArgs e)
        {
            // Starts speech recognition with request code 0, which OnActivityResult checks.
            var intent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
            intent.PutExtra(RecognizerIntent.ExtraLanguage, "free_form");
            intent.PutExtra(RecognizerIntent.ExtraPrompt, "Пожалуйста, говорите");
            StartActivityForResult(intent, 0);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == 0 && resultCode == (int)Result.Ok)
            {
                // Only the first recognized phrase goes into the search field, which fires the
                // text watcher just as typed input does.
                IList<string> results = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);

                _searchEditText.Text = results[0];
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        public void OnFocusChange(View v, bool hasFocus)
        {
            // Losing focus hides the cursor. Gaining focus shows it only when the field is empty;
            // a field with text keeps its current cursor state.
            if (v.Id == _searchEditText.Id)
            {
                if (hasFocus && !string.IsNullOrEmpty(_searchEditText.Text))
                {
                    return;
                }
                else
                {
                    _searchEditText.SetCursorVisible(hasFocus);
                }
            }
        }

        private void UpdateViewsVisibility(bool isServicesVisible)
        {
            Utils.SetBooleanVisibility(_emptyServicesBlock, !isServicesVisible);
        }

        public void AfterTextChanged(IEditable s)
        {
            var searchInput = "";
            // Visibility follows the view model's SearchText rather than the editable passed in.
            // The clear container and its image show only when that text is non-empty.
            if (ViewModel != null)
            {
                searchInput = ViewModel.SearchText;
            }

            Utils.SetBooleanVisibility(_searchClearView, !string.IsNullOrEmpty(searchInput));
            Utils.SetBooleanVisibility(_searchClearImage, !string.IsNullOrEmpty(searchInput));
        }

        /// <summary>
        /// Required by ITextWatcher; nothing is done before or during a change.
        /// </summary>
        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }
    }
}
