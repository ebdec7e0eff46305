/*
 * Shows one message thread as a recycler list, places an embedded child fragment for the Gibdd
 * fine once data arrives, and saves and opens downloaded attachments. OnCreateView inflates and
 * binds the layout, fills the list at once if the view model already has data, and then subscribes
 * to three view model events. A PropertyChanged event rebuilds the list when Messages changes and
 * refreshes the title on PageTitle. OnDataLoaded places the child fragment, and AttachDownloaded
 * writes the bytes into a per-thread folder and hands the file to an external viewer through a
 * FileProvider URI.
 */
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Webkit;
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Business.Droid.Extensions.Adapters;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;
using SolnoLor.Common.ViewModels.Geps;
using SolnoLor.Utilities.Helpers;

namespace SolnoLor.Business.Droid.Views.Geps
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(GepsMessageDetailsViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.business.droid.views.geps.GepsMessageDetailsView")]
    public class GepsMessageDetailsView : BusyCapableMvxFragment<GepsMessageDetailsViewModel>
	{
        [BindView(Resource.Id.recycler)]
        RecyclerView _recyclerView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The root is null, so the inflated view is not attached to the container here; the
            // fragment manager attaches the returned view.
            var view = this.BindingInflate(Resource.Layout.activity_geps_detail, null);
            // Fills the [BindView] fields, so it must run before _recyclerView is used just below.
            Cheeseknife.Bind(this, view);

            // The list takes no part in nested scrolling with a scrolling parent, and HasFixedSize
            // false lets item changes resize it.
            _recyclerView.NestedScrollingEnabled = false;
            _recyclerView.HasFixedSize = false;

            // A cached fragment can recreate its view after the data has loaded, when no further
            // Messages change will arrive, so the list is filled here directly.
            if (ViewModel.IsDataLoaded)
                UpdateRecycler();

            ViewModel.PropertyChanged += HandlePropertyChanged;
            ViewModel.OnDataLoaded += OnDataLoaded;
            ViewModel.AttachDownloaded += HandleAttachDownloaded;

            return view;
        }

        void OnDataLoaded(object sender, System.EventArgs e)
        {
            // The child fragment is placed only when the loaded data comes with a Gibdd view
            // model.
            if (ViewModel?.ChildGibddViewModel != null)
            {
                try
                {
                    var childFragment = new CustomServices.GibddFineDetailsView();
                    childFragment.IsChild = true;
                    // The child receives the existing view model rather than creating its own.
                    childFragment.ViewModel = ViewModel.ChildGibddViewModel;
                    // Replace under a fixed tag swaps out any earlier child in the frame instead
                    // of stacking a second one. Any exception thrown while building or committing
                    // is discarded, and no child is shown.
                    this.ChildFragmentManager.BeginTransaction().Replace(Resource.Id.child_content_frame, childFragment, "child_gibdd_view").Commit();
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writes the downloaded attachment into the thread's folder and opens it in another app by
        /// its type. The bytes are then released, so a subscription left by an earlier view stops at
        /// the null Data.
        /// </summary>
        void HandleAttachDownloaded(object sender, GepsAttachmentDecor attachment)
        {
            if (attachment?.Data == null)
                return;
            try
            {
                var folder = new Java.IO.File(ThreadFolder);
                // Creates the folder and any missing parents; an existing folder is left as it is.
                folder.Mkdirs();
                var file = new Java.IO.File(folder, attachment.FileName);
                // Any earlier file with the same name in the thread folder is overwritten.
                System.IO.File.WriteAllBytes(file.Path, attachment.Data);
                attachment.Data = null;

                // The type comes from Android's extension map first, and FileHelper is the
                // fallback when that gives null; for example, "act.pdf" yields extension "pdf".
                var fileType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(MimeTypeMap.GetFileExtensionFromUrl(attachment.FileName))
                    ?? FileHelper.GetMimeType(FileHelper.FileExtensionFromFileName(attachment.FileName));
                var intent = new Intent(Intent.ActionView);
                // The authority is the package name plus ".fileProvider", and it must match the
                // provider that the app declares, or GetUriForFile throws and the catch below logs
                // it.
                intent.SetDataAndType(FileProvider.GetUriForFile(Activity, Activity.PackageName + ".fileProvider", file), fileType);
                // The receiving app gets read access only to this content URI.
                intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                StartActivity(Intent.CreateChooser(intent, "Открыть.."));
            }
            catch (System.Exception ex)
            {
                Log.Debug(nameof(GepsMessageDetailsView), ex.Message);
            }
        }

        void UpdateRecycler()
        {
            // Each call builds a new adapter and a new layout manager, so a Messages change
            // replaces the whole list rather than updating it.
            var adapter = new GepsMessagesAdapter(ViewModel, this, this.BindingContext as IMvxAndroidBindingContext);
            _recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            _recyclerView.SetAdapter(adapter);
            adapter.SetItems(ViewModel.Messages);
        }

        public string ThreadFolder
        {
            get
            {
                // No separator is inserted, so the join depends on the setting ending in a slash;
                // for example, a folder ".../attach/" and ThreadId 42 give ".../attach/42/".
                return $"{AppCondition.Instance.Settings.GepsMailAttachementsFolder}{ViewModel.ThreadId}/";
            }
        }

        void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "PageTitle":
                    PrepareTitle();
                    break;
                case "Messages":
                    UpdateRecycler();
                    break;
            }
        }
    }
}
