/*
 * A fragment showing one support conversation: a chat list, a star rating for feedback, a strip of
 * attached images and a banner that runs the view model's support command. OnCreateView binds the
 * views and sets up their layouts. OnViewModelSet subscribes to the view model's events.
 * ViewModel_OnDataLoaded attaches the attachments adapter and refreshes the chat list. Picking an
 * image runs from SelectPicture through the system chooser to OnActivityResult, which reads the
 * file, checks the size limit and adds it to Attachments. That change raises AttachmentsError, and
 * AttErr then refreshes the strip; OnDestroy removes the named view model handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CheeseBind;
using Java.IO;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions.Adapters;
using SolnoLor.Client.Droid.Helpers;
using SolnoLor.Client.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Common.ViewModels.Support;
using Debug = System.Diagnostics.Debug;
using SolnoLor.Client.Droid.Extensions;


namespace SolnoLor.Client.Droid.Views
{
	[MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SupportMessageDetailsViewModel), AddToBackStack = true)]
	[Register("solnolor.client.droid.views.SupportMessageDetailsView")]
	public class SupportMessageDetailsView : BusyCapableMvxFragment<SupportMessageDetailsViewModel>
	{
		public override bool ReplaceFragment => true;

		private RecyclerView _recyclerView;
		private ObservableCollection<BaseSupportMessageViewModel.Attachment> _attachements;
		/// <summary>
		/// Raised by AttachementsOnCollectionChanged with true when any attachment lacks content or
		/// a file name; AttErr, subscribed in OnCreateView, refreshes the strip only on false.
		/// </summary>
		public EventHandler<bool> AttachmentsError;
		private const string TAG = "BaseNewMessageView";
		private const int SELECT_PHOTO = 69;
		private const int SELECT_PHOTO_KITKAT = 11;
		AttachesRecyclerAdapter ad;
		/// <summary>
		/// Toggled by OnFeedbackShowClick; it picks the target height of the feedback panel and the
		/// label shown on the button.
		/// </summary>
		private bool _feedbackNpsExpanded = false;
		private FeedbackStarsAdapter _starsAdapter;
		private RecyclerView _attchsLst;

		/// <summary>
		/// These fields are filled by Cheeseknife.Bind in OnCreateView and stay null until it runs.
		/// </summary>
		[BindView(Resource.Id.starsRecycler)]
		private RecyclerView _starsRecycler;
		[BindView(Resource.Id.messagesLayout)]
		private LinearLayout _messagesLayout;
		[BindView(Resource.Id.feedbacknpsLayout)]
		private RelativeLayout _feedbacknpsLayout;
		[BindView(Resource.Id.showFeedback)]
		private Button _showFeedback;
		[BindView(Resource.Id.messageText)]
		private EditText _messageText;
		[BindView(Resource.Id.sendMessageImage)]
		private AppCompatImageView _sendMessageImage;
		[BindView(Resource.Id.addAttachmentView)]
		private ImageView _addAttachmentView;
		[BindView(Resource.Id.BannerIcon)]
		private ImageView BannerIcon;
		[BindView(Resource.Id.CloseBannerIcon)]
		private View CloseBannerIcon;
		[BindView(Resource.Id.BannerTitle)]
		private TextView BannerTitle;
		[BindView(Resource.Id.BannerText)]
		private TextView BannerText;
		[BindView(Resource.Id.BannerRoot)]
		private View BannerRoot;
		[BindView(Resource.Id.BottomLayout)]
		private LinearLayout BottomLayout;

		/// <summary>
		/// Used by ThreadFolder as the folder name when the view model has no Message yet.
		/// </summary>
		const string NO_ID_FOLDER = "no_id";

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			// The view from the base call is replaced by one inflated through MvvmCross binding,
			// so the layout's bindings attach to this fragment.
			view = this.BindingInflate(Resource.Layout.SupportMessageDetailsView, null);

			// Must run before any BindView field is touched below, such as _starsRecycler or the
			// banner views used in SetBanners.
			Cheeseknife.Bind(this, view);
			Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
			_recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
			var mLayoutManager = new LinearLayoutManager(ParentActivity, LinearLayoutManager.Vertical, false);
			_recyclerView.SetLayoutManager(mLayoutManager);

			// Creates the chat adapter only if the view model and its Messages already exist;
			// otherwise the Messages change handler or OnDataLoaded creates it later.
			UpdateRecyclerViewDataSource();

			_starsRecycler.SetLayoutManager(new LinearLayoutManager(ParentActivity, LinearLayoutManager.Horizontal, false));
			_starsAdapter = new FeedbackStarsAdapter(true);
			_starsRecycler.SetAdapter(_starsAdapter);

			// Seeds the stars with the stored evaluation; HandlePropertyChanged repeats this when
			// OriginalMessageWrapper changes later.
			if (ViewModel?.OriginalMessageWrapper?.FeedbackNps != null)
			{
				_starsAdapter.CurrentRating = ViewModel.OriginalMessageWrapper.FeedbackNps.Evaluation;
			}

			_attchsLst = view.FindViewById<RecyclerView>(Resource.Id.attchsLst);
			var layoutManager = new LinearLayoutManager(ParentActivity, LinearLayoutManager.Horizontal, false);
			_attchsLst.SetLayoutManager(layoutManager);
			// AttErr works with the attachments adapter that is created in ViewModel_OnDataLoaded.
			AttachmentsError += AttErr;

			Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
			SetBanners();
			return view;
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();
			ViewModel.OnErrorException += ExceptionHandler;
			ViewModel.PropertyChanged += HandlePropertyChanged;
			// Any add, remove or reset in Messages rebuilds the chat list from a full copy via
			// UpdateRecyclerViewDataSource.
			ViewModel.Messages.CollectionChanged += (sender, e) => UpdateRecyclerViewDataSource();
			ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;

			// The attachments collection is taken only when the view model implements
			// ISupportMessageWithAttachments; its changes drive AttachementsOnCollectionChanged.
			var attachmentsViewModel = ViewModel as ISupportMessageWithAttachments;
			if (attachmentsViewModel!=null)
				_attachements = attachmentsViewModel.Attachments;
			_attachements.CollectionChanged += AttachementsOnCollectionChanged;
		}

		void ViewModel_OnDataLoaded(object sender, EventArgs e)
		{
			// The adapter is created on the first load only; later loads just update visibility
			// and the messages.
			if (_attchsLst.GetAdapter() == null)
			{
				ad = new AttachesRecyclerAdapter(ViewModel);
				_attchsLst.SetAdapter(ad);
			}
			Utils.SetBooleanVisibility(_attchsLst, ViewModel.HasAttachments);
			// When SendDisableOutPso is set, the bottom input bar is hidden; the null check covers
			// BottomLayout not being bound yet.
			if (ViewModel.SendDisableOutPso && BottomLayout != null)
				BottomLayout.Visibility = ViewStates.Gone;
			UpdateRecyclerViewDataSource();
		}

		void SetBanners()
		{
			BannerIcon.SetImageResource(Resource.Drawable.chat_mini);
			BannerTitle.Text = StringResources.NewMessageBannerTitle;
			BannerText.Text = StringResources.NewMessageBannerText;
			// The close icon is hidden, so the banner cannot be dismissed; a tap anywhere on it
			// runs SupportCommand.
			CloseBannerIcon.Visibility = ViewStates.Gone;
			BannerRoot.Click += BannerRoot_Click;
		}

		void BannerRoot_Click(object sender, EventArgs e)
		{
			ViewModel.SupportCommand.Execute(null);
		}

		[OnClick(Resource.Id.addAttachmentView)]
		void OnAddAttachClick(object sender, EventArgs args)
		{
			SelectPicture();
		}

		[OnClick(Resource.Id.showFeedback)]
		void OnFeedbackShowClick(object sender, EventArgs args)
		{
			// Example: with the messages layout measuring 800 px and chat_feedback_height at 120
			// px, expanding animates the panel to 920 px and collapsing returns it to 120 px.
			int newHeight = 0;
			if (!_feedbackNpsExpanded) {
				newHeight = _messagesLayout.MeasuredHeight + (int)( Resources.GetDimension(Resource.Dimension.chat_feedback_height));
				_feedbackNpsExpanded = true;
				_showFeedback.Text = StringResources.SupportMessageDetails_HideFeedback;
			}
			else {
				newHeight = (int)Resources.GetDimension(Resource.Dimension.chat_feedback_height);
				_feedbackNpsExpanded = false;
				_showFeedback.Text = StringResources.SupportMessageDetails_ShowFeedback;
			}

			// SizeAnimation gets the panel, the "Height" property and the target height, and uses
			// 600 ms accelerate-decelerate timing.
			var anim = new SizeAnimation (_feedbacknpsLayout, "Height", newHeight) {
				Duration = 600,
				Interpolator = new AccelerateDecelerateInterpolator()
			};
			_feedbacknpsLayout.StartAnimation(anim);
		}

		private void ExceptionHandler(object sender, Exception e)
		{
			// Shows a short red snackbar with a fixed error text over the Android content view; if
			// that view is not found, nothing is shown.
			var contentView = this.View.FindViewById<View>(LoadingIndicator.ANDROID_ID_CONTENT);
			if (contentView != null)
			{
				var snackbar = Android.Support.Design.Widget.Snackbar.Make(contentView, "Ошибка загрузки файла.", Android.Support.Design.Widget.Snackbar.LengthShort);
				var textview = snackbar.View.FindViewById<TextView>(Resource.Id.snackbar_text);
				textview.SetTextColor(Android.Graphics.Color.Red);
				snackbar.Show();
			}
		}

		private void AttErr(object sender, bool e)
		{
			// Only when no attachment is incomplete does the strip get the current Attachments,
			// with its visibility following HasAttachments.
			if (e == false)
			{
				ad.Items = ViewModel.Attachments;
				Utils.SetBooleanVisibility(_attchsLst, ViewModel.HasAttachments);
			}
		}

		private void CreateChatAdapter()
		{
			// The adapter receives a snapshot list, so later Messages changes reach it only
			// through SetItems.
			_recyclerView.SetAdapter(new ChatAdapter(this, ViewModel.Messages.ToList(), ViewModel));
		}

		private void UpdateRecyclerViewDataSource()
		{
			if(ViewModel?.Messages != null)
			{
				// If an adapter of another type is set, the as-cast yields null and the update is
				// skipped.
				var adapter = _recyclerView.GetAdapter();
				if (adapter==null)
				{
					CreateChatAdapter();
				}
				else
					(adapter as ChatAdapter)?.SetItems(ViewModel.Messages.ToList());
			}
		}

		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				// Enabled and Clickable both follow CanSend, so the send icon neither looks active
				// nor reacts while sending is not allowed.
				case "CanSend":
				_sendMessageImage.Enabled = ViewModel.CanSend;
				_sendMessageImage.Clickable = ViewModel.CanSend;
				break;
				// The title and the star rating both depend on the wrapper, so both are refreshed.
				case "OriginalMessageWrapper":
				PrepareTitle();
				if (ViewModel?.OriginalMessageWrapper?.FeedbackNps != null)
				{
					_starsAdapter.CurrentRating = ViewModel.OriginalMessageWrapper.FeedbackNps.Evaluation;
				}
				break;
				case "PageTitle":
				PrepareTitle();
				break;
			}
		}

		public override string GetPageTitle()
		{
			// Uses the view model's PageTitle only once the wrapper is loaded and the title is not
			// blank; otherwise it falls back to the base title.
			return ViewModel.OriginalMessageWrapper != null &&
			!string.IsNullOrWhiteSpace(ViewModel.PageTitle)
			? ViewModel.PageTitle
			: base.GetPageTitle();
		}

		/// <summary>
		/// Builds SupportAttachementsFolder + id + "/", using the message Id when a Message exists
		/// and NO_ID_FOLDER otherwise; for example, Id 42 gives the settings folder followed by
		/// "42/".
		/// </summary>
		public string ThreadFolder
		{
			get
			{
				var id = NO_ID_FOLDER;
				var folder = AppCondition.Instance.Settings.SupportAttachementsFolder + id + "/";
				if (ViewModel.Message != null)
				{
					id = ViewModel.Message.Id.ToString();
					folder = AppCondition.Instance.Settings.SupportAttachementsFolder + id + "/";
				}
				return folder;
			}
		}
		/// <summary>
		/// The limit is fixed at 1, and SelectPicture compares the attachment count against it.
		/// </summary>
		public int GetMaxAttachmentCount()
		{
			var maxCount = 1;
			return maxCount;
		}

		public void SelectPicture()
		{
			var messageText = StringResources.SupportMessageDetails_NoMoreThanOne;
			if (GetMaxAttachmentCount() == 3)
				messageText = StringResources.SupportMessageDetails_NoMoreThanTree;

			// At the limit, a non-cancelable dialog explains the cap; otherwise the system chooser
			// opens for any openable image via ACTION_GET_CONTENT.
			if (ViewModel.Attachments.Count >= GetMaxAttachmentCount())
				ShowMessageBox("Внимание", StringResources.Close, messageText);
			else
			{
				var galleryintent = new Intent();
				galleryintent.SetType("image/*");
				galleryintent.SetAction(Intent.ActionGetContent);
				galleryintent.AddCategory(Intent.CategoryOpenable);
				// The request code depends on whether the SDK is below 19; OnActivityResult
				// branches on the running SDK, not on this code.
				var event_code = (int)Build.VERSION.SdkInt < 19 ? SELECT_PHOTO : SELECT_PHOTO_KITKAT;
				StartActivityForResult(Intent.CreateChooser(galleryintent, "Выберите изображение"), event_code);
			}
		}

		void ShowMessageBox(string title, string posBntText, string message)
		{
			var builder = new AlertDialog.Builder(ParentActivity);
			builder.SetTitle(title);
			builder.SetCancelable(false);
			// The positive button only closes the dialog, and because SetCancelable is false it is
			// the only way out.
			builder.SetPositiveButton(posBntText, (a, b) => { return; });
			builder.SetMessage(message);
			builder.Create().Show();
		}
		public override bool OnBackPressed()
		{
			try
			{
				// The temp folder under SupportAttachementsFolder is deleted on leaving; any
				// failure is logged, finally still runs the base back handling, and true marks the
				// press as handled.
				Utils.DeleteRecursive(new Java.IO.File(AppCondition.Instance.Settings.SupportAttachementsFolder + "temp/"));

			}
			catch (Exception exception)
			{
				Log.Debug("SupportMessageDetails", exception.Message);
			}
			finally
			{
				base.OnBackPressed();
			}

			return true;
		}

		public override void OnLowMemory()
		{
			Log.Debug("Chat", "OnLowMemory");
			// Forces a garbage collection before the base low-memory handling.
			GC.Collect();
			base.OnLowMemory();
		}

		public override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// Cancelled picks and results without an intent are ignored.
			if (resultCode != Result.Ok || data == null)
				return;
			var uri = data.Data;
			var VillageName = "";

			try
			{
				// The file name comes from the last path segment for file URIs, from the
				// _display_name column on API 19 and later, and otherwise from the _data path
				// after its last slash; for example, /sdcard/DCIM/a.jpg gives a.jpg.
				if (uri.Scheme == "file")
					VillageName = uri.LastPathSegment;
				else if ((int)Build.VERSION.SdkInt >= 19)
				{
					var _cursor = ParentActivity.ContentResolver.Query(uri, null, null, null, null);
					var _nameColumnIndex = _cursor.GetColumnIndex("_display_name");
					_cursor.MoveToFirst();
					VillageName = _cursor.GetString(_nameColumnIndex);
				}
				else
				{
					var proj = new[] { "_data" };
					using (var cursor = ParentActivity.ContentResolver.Query(uri, proj, null, null, null))
					{
						if (cursor != null)
						{
							var colIndex = cursor.GetColumnIndex("_data");
							cursor.MoveToFirst();
							if (cursor.GetString(colIndex) != null)
								VillageName = cursor.GetString(colIndex)
																		.Split('/')
																		.LastOrDefault();
						}
					}
				}

				// With no name, the pick is rejected with a dialog and nothing is attached.
				if (string.IsNullOrEmpty(VillageName))
				{
					var builder = new AlertDialog.Builder(ParentActivity);
					builder.SetTitle("Ошибка!");
					builder.SetCancelable(false);
					builder.SetPositiveButton("Закрыть", (a, b) => { return; });
					builder.SetMessage("Прикрепляемый файл должен быть изображением!");
					builder.Create().Show();
					return;
				}

				// The extension is the text after the last dot: photo.png gives png, a name with
				// no dot yields the whole name, and an empty result such as from "photo." becomes
				// jpeg.
				var fileType = VillageName.Split('.')
																	.LastOrDefault();
				if (string.IsNullOrEmpty(fileType))
					fileType = "jpeg";

				var file = ParentActivity.ContentResolver.OpenInputStream(uri);

				// Copies the stream in 16 KB chunks into memory, so the whole file ends up as one
				// byte array.
				var buffer = new byte[1024 * 16];
				byte[] content;
				using (var ostream = new MemoryStream())
				{
					int nRead;
					while ((nRead = file.Read(buffer, 0, buffer.Length)) > 0)
					{
						ostream.Write(buffer, 0, nRead);
					}
					content = ostream.ToArray();
				}

				file.Flush();
				file.Close();

				//проверка общего размера файлов
				var supportMessage = ViewModel;
				// Existing attachment bytes plus the new file must not exceed 10 MB (10,485,760
				// bytes); 9 MB already attached plus a 2 MB image is rejected, while exactly 10 MB
				// passes because the check is strictly greater.
				var fileSize = (long)content.Length;
				long curSize = 0;
				foreach (var attachment in supportMessage.Attachments)
				{
					curSize += attachment.Content.Length;
				}
				curSize += fileSize;
				if (curSize > 1024 * 1024 * 10)
				{
					var builder = new AlertDialog.Builder(ParentActivity);
					builder.SetTitle("Ошибка!");
					builder.SetCancelable(false);
					builder.SetPositiveButton("Закрыть", (sender, e) => { return; });
					builder.SetMessage("Размер вложений не должен превышать 10 МБ.");
					builder.Create().Show();
				}
				else
				{
					if (uri != null)
					{
						var filepath = uri.ToString();
						var attachment = new BaseSupportMessageViewModel.Attachment
						{
							Content = content,
							FileName = VillageName,
							Extension = fileType,
							FullFileName = filepath
						};
						// When this is the collection hooked in OnViewModelSet, adding raises
						// AttachementsOnCollectionChanged and, through AttachmentsError, refreshes
						// the strip.
						supportMessage.Attachments.Add(attachment);
					}
				}
			}
			catch (System.Exception exception)
			{
				// Any failure while reading or attaching is only logged, and the user sees no
				// message.
				Log.Debug(TAG, exception.Message);
			}
		}

		protected void AttachementsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
		{
			try
			{
				var message = ViewModel;
				// Set only when some attachment has no content or no name and a handler is
				// subscribed; the event then carries the flag.
				var hasNotVillage = false;
				foreach (var attachment in message.Attachments)
				{
					if (attachment.Content == null || string.IsNullOrEmpty(attachment.FileName))
					{
						if (AttachmentsError != null)
						{
							hasNotVillage = true;
						}
					}
				}
				AttachmentsError?.Invoke(this, hasNotVillage);
			}
			catch (Exception exception)
			{
				Log.Debug(TAG, exception.StackTrace);
			}
		}

		public override void OnDestroy()
		{
			HideKeyboard();
			// Handlers are detached before the base teardown, so the view model stops calling into
			// this fragment after it is destroyed.
			if (BannerRoot.HasOnClickListeners)
				BannerRoot.Click -= BannerRoot_Click;
			ViewModel.OnErrorException -= ExceptionHandler;
			ViewModel.PropertyChanged -= HandlePropertyChanged;
			ViewModel.OnDataLoaded -= ViewModel_OnDataLoaded;
			base.OnDestroy();
		}
	}
}
