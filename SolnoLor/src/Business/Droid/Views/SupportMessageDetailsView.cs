/*
 * Shows one support conversation as an Android fragment. It has the chat list, a strip of image
 * attachments, a star-rating row for feedback, a warning banner and a disclaimer web view.
 * OnCreateView must run first: it binds the views, builds the adapters and subscribes to the view
 * model's events, and those events then drive every later UI refresh. An attachment goes through
 * four steps. SelectPicture opens a picker suited to the API level, OnActivityResult reads the
 * chosen file's name and bytes, and it checks the total size before adding the file to
 * ViewModel.Attachments. The resulting collection change is checked and reported through
 * AttachmentsError, which AttErr uses to resync the strip.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;
using CheeseBind;
using Java.IO;
using Android.Database;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using System.Text;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Helpers.AnimatorHelpers;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Interfaces;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;
using Uri = Android.Net.Uri;
using BitmapFactory = Android.Graphics.BitmapFactory;
using File = Java.IO.File;
using FileNotFoundException = Java.IO.FileNotFoundException;

namespace SolnoLor.Business.Droid.Views
{
    /// <summary>
    /// Hosted in the root view model's content frame and added to the back stack, so Back returns
    /// to the previous fragment.
    /// </summary>
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SupportMessageDetailsViewModel), AddToBackStack = true)]
    [Register("solnolor.business.droid.views.SupportMessageDetailsView")]
    public class SupportMessageDetailsView : BusyCapableMvxFragment<SupportMessageDetailsViewModel>
    {
        /// <summary>
        /// Created only when a view model exists; AttErr later swaps its Items.
        /// </summary>
        private AttachesRecyclerAdapter ad;
        /// <summary>
        /// Toggled on each feedback button click; it decides the height the feedback panel animates
        /// to.
        /// </summary>
        private bool _feedbackNpsExpanded = false;
        [BindView(Resource.Id.attaches_list)]
        protected RecyclerView _attchsLst;
		[BindView(Resource.Id.fb_stars)]
		private RecyclerView _starsRecycler;
        [BindView(Resource.Id.messages_layout)]
        private LinearLayout _messagesLayout;
        [BindView(Resource.Id.feedback_layout)]
        private RelativeLayout _feedbacknpsLayout;
        [BindView(Resource.Id.show_feedback)]
        private Button _showFeedback;
        [BindView(Resource.Id.message_text)]
        private EditText _messageText;
        [BindView(Resource.Id.btn_send)]
        private AppCompatImageView _sendMessageImage;
        [BindView(Resource.Id.message_add_view)]
        private ImageView _addAttachmentView;
		[BindView(Resource.Id.bannerContainer_icn)]
		private ImageView BannerIcon;
		[BindView(Resource.Id.bannerContainer_CloseBtn)]
		private View CloseBannerIcon;
		[BindView(Resource.Id.bannerContainer_title)]
		private TextView BannerTitle;
		[BindView(Resource.Id.bannerContainer_Textblock)]
		private TextView BannerText;
		[BindView(Resource.Id.bannerContainerRoot)]
		private View BannerRoot;
		[BindView(Resource.Id.disclamerWebView)]
		private WebView FosDisclamerWebView;
		[BindView(Resource.Id.recycler_view)]
		protected RecyclerView RecyclerView
		{
			get;
			set;
		}

		/// <summary>
		/// The view model's own attachment collection, reached through
		/// ISupportMessageWithAttachments, held so that its changes can be watched.
		/// </summary>
		private ObservableCollection<BaseSupportMessageViewModel.Attachment> _attachements;
		/// <summary>
		/// Raised after every attachment change; the flag is true when some attachment lacks
		/// content or a file name.
		/// </summary>
		public EventHandler<bool> AttachmentsError;
		private const string TAG = "BaseNewMessageView";
		/// <summary>
		/// Request codes that let OnActivityResult tell which picker returned.
		/// </summary>
		private const int SELECT_PHOTO = 69;
		private const int SELECT_PHOTO_KITKAT = 11;
        private FeedbackStarsAdapter _starsAdapter;

		public override bool ReplaceFragment
        {
			get
			{
				return true;
			}
        }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
			Bundle savedInstanceState)
		{
			// The base view is overwritten by the binding-inflated layout on the next line, so
			// only the base call's side effects remain.
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			view = this.BindingInflate(Resource.Layout.fragment_support_message_detail, null);

			// Fills every BindView field and wires the OnClick methods; all field use below
			// depends on it.
			Cheeseknife.Bind(this, view);

			Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

			var layoutManager = new LinearLayoutManager(ParentActivity, LinearLayoutManager.Vertical, false);
			RecyclerView.SetLayoutManager(layoutManager);
            // Builds the chat adapter now if messages are already present; otherwise a later
            // collection change or data load does it.
            UpdateRecyclerViewDataSource();

            _starsRecycler.SetLayoutManager(new LinearLayoutManager(ParentActivity, LinearLayoutManager.Horizontal, false));
            
            _starsAdapter = new FeedbackStarsAdapter(true);

            _starsRecycler.SetAdapter(_starsAdapter);

            // Restores a rating already given to this thread.
            if (ViewModel?.OriginalMessageWrapper?.FeedbackNps != null)
            {
                _starsAdapter.CurrentRating = ViewModel.OriginalMessageWrapper.FeedbackNps.Evaluation;
            }

			if (ViewModel != null)
			{
				ViewModel.OnErrorException += ExceptionHandler;
				ViewModel.PropertyChanged += HandlePropertyChanged;

				// Any change to Messages pushes a full fresh copy of the list to the chat adapter.
				ViewModel.Messages.CollectionChanged += (sender, e) =>
				{
					UpdateRecyclerViewDataSource();
				};

				ViewModel.OnDataLoaded += ViewModel_OnDataLoaded;

				var layoutManager2 = new LinearLayoutManager(ParentActivity, LinearLayoutManager.Horizontal, false);
				_attchsLst.SetLayoutManager(layoutManager2);

				ad = new AttachesRecyclerAdapter(ViewModel);

				_attchsLst.SetAdapter(ad);

				_attchsLst.SetBooleanVisibility(ViewModel.HasAttachments);

				AttachmentsError += AttErr;
				Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

                // The explicit cast requires the view model to implement
                // ISupportMessageWithAttachments.
                _attachements = ((ISupportMessageWithAttachments) ViewModel)?.Attachments;
            }

            // Each add or remove now runs attachment validation.
            _attachements.CollectionChanged += AttachementsOnCollectionChanged;

			return view;
		}

		/// <summary>
		/// After data loads, refreshes the chat and shows the banner without its close button;
		/// tapping the banner runs the support command.
		/// </summary>
		private void ViewModel_OnDataLoaded(object sender, EventArgs e)
		{
			UpdateRecyclerViewDataSource();
			BannerIcon.SetImageResource(Resource.Drawable.RoseWarning);
			BannerTitle.Text = StringResources.NewMessageBannerTitle;
			BannerText.Text = StringResources.NewMessageBannerText;
			CloseBannerIcon.Visibility = ViewStates.Gone;
			BannerRoot.Click += BannerRoot_Click;
		}

		/// <summary>
		/// Fills the disclaimer only when support is unavailable. From KitKat it loads styled HTML
		/// with line breaks removed, and below that it loads plain text. The portal URL is the
		/// base, so relative links resolve against it.
		/// </summary>
		private void PrepareFosDisclamerWebView()
        {
            if (ViewModel.SupportUnavaliable)
            {
				// Link clicks inside the disclaimer go through this client, which is given the
				// view model.
				var webClient = new Views.Support.DeepLinkableWebClient(FosDisclamerWebView, ViewModel);
				FosDisclamerWebView.SetWebViewClient(webClient);
                FosDisclamerWebView.Settings.DefaultFontSize = 14;
				if (!string.IsNullOrEmpty(ViewModel.DisclamerBody))
				{
					string body = Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat ? HtmlHelper.GetStyledHtml(ViewModel.DisclamerBody).Replace("\n", string.Empty).Replace(System.Environment.NewLine, string.Empty) : ViewModel.DisclamerBody;
					string type = Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat ? "text/html; charset=utf-8" : "text/plain";

					FosDisclamerWebView.LoadDataWithBaseURL(RequestUrls.BetaPortalUrl, body, type, "UTF-8", RequestUrls.BetaPortalUrl);
					FosDisclamerWebView.Invalidate();
				}
            }
        }

		private void BannerRoot_Click(object sender, EventArgs e)
		{
			ViewModel.SupportCommand.Execute(null);
		}

        [OnClick(Resource.Id.message_add_view)]
        private void OnAddAttachClick(object sender, EventArgs args)
        {
            SelectPicture();
        }

        [OnClick(Resource.Id.show_feedback)]
        private void OnFeedbackShowClick(object sender, EventArgs args)
        {
            // Target height: expanded is the messages layout's measured height plus the margin,
            // collapsed is the margin alone. Example: 800 px measured and a 16 px margin expand to
            // 816 px and collapse to 16 px.
            int to = 0;
            if (!_feedbackNpsExpanded)
            {
                to = _messagesLayout.MeasuredHeight + (int)Resources.GetDimension(Resource.Dimension.chat_to_fb_layout_margin);
                _feedbackNpsExpanded = true;
                _showFeedback.Text = StringResources.SupportMessageDetails_HideFeedback;
            }
            else
            {
                 to = (int)Resources.GetDimension(Resource.Dimension.chat_to_fb_layout_margin);
                _feedbackNpsExpanded = false;
                _showFeedback.Text = StringResources.SupportMessageDetails_ShowFeedback;
            }

            // Animates the layout's height to the target over 600 ms, easing in and out.
            var a = new SizeAnimation(_feedbacknpsLayout, "Height", to)
            {
                Duration = 600,
                Interpolator = new AccelerateDecelerateInterpolator()
            };
            _feedbacknpsLayout.StartAnimation(a);
        }

		/// <summary>
		/// Shows a short snackbar with a fixed message whatever the exception; if the content view
		/// isn't found, nothing is shown.
		/// </summary>
		private void ExceptionHandler(object sender, Exception e)
		{
            var snackBarView = View.FindViewById(LoadingIndicator.ANDROID_ID_CONTENT);
			if (snackBarView != null)
			{
				var snackbar = Android.Support.Design.Widget.Snackbar.Make(snackBarView, "Ошибка загрузки файла.", Android.Support.Design.Widget.Snackbar.LengthShort);

				snackbar.View.FindViewById<TextView>(Resource.Id.snackbar_action).SetTextColor(Color.Red);
				snackbar.Show();
			}


		}

		/// <summary>
		/// Only a clean result (false) resyncs the attachment strip and its visibility; when some
		/// attachment is incomplete the strip is left as it was.
		/// </summary>
		private void AttErr(object sender, bool e)
		{
			if (!e)
			{
				ad.Items = ViewModel.Attachments;
				_attchsLst.SetBooleanVisibility(ViewModel.HasAttachments);
			}
		}

		private void CreateChatAdapter()
		{
			// ToList hands the adapter a snapshot, so later collection changes reach it only
			// through SetItems.
			RecyclerView.SetAdapter(new ChatAdapter(this, ViewModel.Messages.ToList(), ViewModel));
		}

		/// <summary>
		/// The first call with messages creates the adapter, and later calls replace its items; an
		/// adapter of another type is left untouched.
		/// </summary>
		private void UpdateRecyclerViewDataSource()
		{
			if (ViewModel?.Messages != null)
			{
				var adapter = RecyclerView.GetAdapter();
				if (adapter == null)
				{
					CreateChatAdapter();
				}
				else
				{
					(adapter as ChatAdapter)?.SetItems(ViewModel.Messages.ToList());
				}
			}
		}

		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Property names are matched as literal strings; any other property is ignored.
			switch (e.PropertyName)
			{
				case "CanSend":
					// Both flags follow CanSend, so the send icon is inert while sending isn't
					// allowed.
					_sendMessageImage.Enabled = ViewModel.CanSend;
					_sendMessageImage.Clickable = ViewModel.CanSend;
					break;
                case "OriginalMessageWrapper":
                    PrepareTitle();
                    // A rating is applied only when the wrapper carries feedback.
                    if (ViewModel?.OriginalMessageWrapper?.FeedbackNps != null)
                    {
                        _starsAdapter.CurrentRating = ViewModel.OriginalMessageWrapper.FeedbackNps.Evaluation;
                    }
                    break;
				case "PageTitle":
					PrepareTitle();
					break;
				case "DisclamerBody":
					PrepareFosDisclamerWebView();
					break;
			}
		}

		public override string GetPageTitle()
		{
			// Uses the view model's title only once the original message is loaded and the title
			// isn't blank; otherwise the base title.
			if (ViewModel.OriginalMessageWrapper != null && !string.IsNullOrWhiteSpace(ViewModel.PageTitle))
			{
					return ViewModel.PageTitle;

			}
			return base.GetPageTitle();
		}

		private const string NO_ID_FOLDER = "no_id"; 

		/// <summary>
		/// Attachment folder for this thread: the settings folder plus the message id plus "/", or
		/// "no_id/" while there is no message. Example: Message.Id 42 gives the settings folder
		/// followed by "42/".
		/// </summary>
		public string ThreadFolder
		{
			get
			{
				var id = NO_ID_FOLDER;
				var str = AppCondition.Instance.Settings.SupportAttachementsFolder + id + "/";
				if (ViewModel.Message != null)
				{
					id = ViewModel.Message.Id.ToString();
					str = AppCondition.Instance.Settings.SupportAttachementsFolder + id + "/";
				}
				return str;
			}
        }

		public int GetMaxAttachmentCount()
		{
			// A new message may carry three attachments and a reply only one.
			if (ViewModel.IsNewMessage)
				return 3;
			else
				return 1;
		}


		public void SelectPicture()
		{
			string msg = StringResources.SupportMessageDetails_NoMoreThanOne;

			if (GetMaxAttachmentCount() == 3)
			{
				msg = StringResources.SupportMessageDetails_NoMoreThanTree;
			}
			// Example: a new message that already has 3 attachments shows the limit dialog and
			// opens no picker.
			if (ViewModel.Attachments.Count >= GetMaxAttachmentCount())
			{
				ShowMessageBox("Внимание", StringResources.Close, msg);
				return;
			}
			// Below API 19 a generic content chooser is used; from 19 on the document picker is
			// used, limited to openable images.
			if ((int)Build.VERSION.SdkInt < 19)
			{
				var intent = new Intent();
				intent.SetType("image/*");
				intent.SetAction(Intent.ActionGetContent);
				StartActivityForResult(Intent.CreateChooser(intent, "Выберите изображение"), SELECT_PHOTO);
			}
			else
			{
				var intent = new Intent(Intent.ActionOpenDocument);

				intent.AddCategory(Intent.CategoryOpenable);
				intent.SetType("image/*");

				StartActivityForResult(intent, SELECT_PHOTO_KITKAT);
			}
        }

		/// <summary>
		/// Modal dialog that can't be cancelled by tapping outside; its single button only
		/// dismisses it.
		/// </summary>
		private void ShowMessageBox(string title, string posBntText, string message)
		{
			var AlertDialogBuilder = new AlertDialog.Builder(ParentActivity);
			AlertDialogBuilder.SetTitle(title);
			AlertDialogBuilder.SetCancelable(false);
			AlertDialogBuilder.SetPositiveButton(posBntText, (a, b) => { });
			AlertDialogBuilder.SetMessage(message);
			AlertDialogBuilder.Create().Show();
		}

		public override bool OnBackPressed()
		{
			try
			{
				// Clears the temporary attachment folder. A failure is only logged, base handling
				// still runs in finally, and true is returned in every case.
				Utils.DeleteRecursive(new Java.IO.File(AppCondition.Instance.Settings.SupportAttachementsFolder + "temp/"));
			}
			catch (Exception e)
			{
				Android.Util.Log.Debug("SupportMessageDetails", e.Message);
			}
			finally
			{					
				base.OnBackPressed();
			}
			return true;
		}

		public override void OnLowMemory()
		{
			Android.Util.Log.Debug("Chat", "OnLowMemory");
			// Forces a garbage collection before passing the low-memory signal on.
			GC.Collect();
			base.OnLowMemory();
		}

		public override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// A cancelled pick or an empty result does nothing.
			if (resultCode != Result.Ok)
				return;
			if (data == null)
				return;

			Android.Net.Uri uri = null;
			var filename = "";
			if (requestCode == SELECT_PHOTO)
			{
				uri = data.Data;
			}else if (requestCode == SELECT_PHOTO_KITKAT)
			{
				uri = data.Data;
				// Keeps the read/write grants the document provider gave, so the URI stays
				// readable after this callback.
				var takeFlags = data.Flags & (ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
				ParentActivity.ContentResolver.TakePersistableUriPermission(uri, takeFlags);
			}

            try
			{
            // From API 19 the name comes from the provider's display-name column. Below that it is
            // the last path segment of the MediaStore data column.
            if ((int)Build.VERSION.SdkInt >= 19)
                {
                    var cursor = ParentActivity.ContentResolver.Query(uri, null, null, null, null);
                    var indexedname = cursor.GetColumnIndex("_display_name");
                    cursor.MoveToFirst();
                    filename = cursor.GetString(indexedname);
                }
            else
                {
                    var projection = new[] { MediaStore.Images.Media.InterfaceConsts.Data };
                    using (var cursor = ParentActivity.ContentResolver.Query(uri, projection, null, null, null))
                    {
                        if (cursor != null)
                        {
                            var columnIndex = cursor.GetColumnIndex(MediaStore.Images.Media.InterfaceConsts.Data);
                            cursor.MoveToFirst();
                            if (cursor.GetString(columnIndex)!=null)
                            filename = cursor.GetString(columnIndex).Split('/').LastOrDefault();
                        }
                    }
                }

                // No resolvable name is treated as a non-image pick; an error dialog is shown and
                // nothing is added.
                if (String.IsNullOrEmpty(filename))
				{
					var AlertDialogBuilder = new AlertDialog.Builder(ParentActivity);
					AlertDialogBuilder.SetTitle("Ошибка!");
					AlertDialogBuilder.SetCancelable(false);
					AlertDialogBuilder.SetPositiveButton("Закрыть", (a, b) => { });
					AlertDialogBuilder.SetMessage("Прикрепляемый файл должен быть изображением!");
					AlertDialogBuilder.Create().Show();
					return;
				}

				// The extension is the text after the last dot; "jpeg" is used when that is empty,
				// as in "photo.".
				var ext = filename.Split('.').LastOrDefault();
				if (String.IsNullOrEmpty(ext))
				{
					ext = "jpeg";
				}

				Stream stream = ParentActivity.ContentResolver.OpenInputStream(uri);

				// Reads the whole file into memory in 16 KiB chunks.
				byte[] buf = new byte[16384];
				byte[] content;
				using (var ms = new MemoryStream())
				{
					int length;
					while ((length = stream.Read(buf, 0, buf.Length)) > 0)
						ms.Write(buf, 0, length);
					content = ms.ToArray();
				}
				stream.Flush();
				stream.Close();

				var vm = ViewModel;
				var s = content.Length;
				// берем размер всех аттачментов в байтах и добавляем размер текущего 
				long attSize = 0;
				foreach (var item in vm.Attachments)
				{
					attSize += item.Content.Length;
				}
				attSize += s;
				// The limit is 10 MiB (10 × 1024 × 1024 bytes) across all attachments. Example: 6
				// MiB already attached plus a 5 MiB pick is rejected, and the file is not added.
				if (attSize > 10485760)
				{
					var AlertDialogBuilder = new AlertDialog.Builder(ParentActivity);
					AlertDialogBuilder.SetTitle("Ошибка!");
					AlertDialogBuilder.SetCancelable(false);
					AlertDialogBuilder.SetPositiveButton("Закрыть", (sender, e) => { });
					AlertDialogBuilder.SetMessage("Размер вложений не должен превышать 10 МБ.");
					AlertDialogBuilder.Create().Show();
				}
				else
				{

					if (uri != null)
					{
                     // The URI string is kept as the full file name. Adding the attachment raises
                     // CollectionChanged, which triggers validation.
                     var path = uri.ToString();
                     var att = new BaseSupportMessageViewModel.Attachment()
                        {
                            Content = content, 
                            FileName = filename, 
                            Extension = ext,
							FullFileName = path 
                        };
					    vm.Attachments.Add(att);
					}
				}
             }
			catch (Exception e)
			{
				// Any failure in querying or reading is only logged; no dialog appears and no
				// attachment is added.
				Android.Util.Log.Debug(TAG, e.Message);
			}
		}
		/// <summary>
		/// Scans every attachment for missing content or file name. The error flag can become true
		/// only while AttachmentsError has a subscriber. Exceptions are logged and not rethrown.
		/// </summary>
		protected void AttachementsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
		{
			try
			{
				var vm = ViewModel;
				var error = false;
				foreach (var attachment in vm.Attachments)
				{
					if (attachment.Content == null || String.IsNullOrEmpty(attachment.FileName))
					{
						if (AttachmentsError != null)
						{
							error = true;
						}
					}
				}
				AttachmentsError?.Invoke(this, error);
			}
			catch (Exception e)
			{
				Android.Util.Log.Debug(TAG, e.StackTrace);
			}
		}
        public override void OnDestroy()
        {
            // Hides the soft keyboard before the fragment is torn down.
            HideKeyboard();
            base.OnDestroy();
        }
    }
}
