/*
 * Shows the top-level folder list for the mail section. Activated loads categories from the
 * content provider, appends dummy entries for any of four standard folder types the response
 * lacks, sorts them and publishes them to Categories. Init stores the folder the screen was opened
 * from. OpenFolderCommand compares the tapped category against that folder to decide between
 * closing this screen and navigating to GepsListViewModel.
 */
namespace SolnoLor.Common.ViewModels.Geps
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using global::SolnoLor.Common;
    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using SolnoLor.Common.Component;
    using SolnoLor.ContentProviders.Face;
    using SolnoLor.Entities.Extensions;
    using SolnoLor.Entities.Geps;
    using SolnoLor.Utilities.TargetPlatform;

    public class GepsFolderViewModel : BaseGepsListViewModel
    {
        private List<CategoryDecor> _categories;
        private MvxCommand<CategoryDecor> _openFolderCommand;
        private GepsMessageType _folder;
        private CategoryDecor _selectedCategory;

        public GepsFolderViewModel(IGepsContentProvider gepsContentProvider) : base(gepsContentProvider)
        {
            // Starts empty so bindings see a list before Activated finishes loading.
            Categories = new List<CategoryDecor>();
        }

        public override string PageTitle
        {
            get { return StringResources.GovMail; }
        }

        public List<CategoryDecor> Categories

        {
            get { return _categories; }
            set
            {
                _categories = value;
                RaisePropertyChanged(() => Categories);
            }
        }

        /// <summary>
        /// MvvmCross calls Init with the navigation parameter of the same name, and the int is cast
        /// back to GepsMessageType.
        /// </summary>
        public void Init(int fromFolder)
        {
            _folder = (GepsMessageType) fromFolder;
        }

        public CategoryDecor SelectedCategory
        {
            get
            {
                return _selectedCategory;
            }
            set
            {
                // Null and the already selected value are ignored, so neither raises a change
                // notification.
                if (_selectedCategory != value && value != null)
                {
                    _selectedCategory = value;
                    RaisePropertyChanged(() => SelectedCategory);
                }
            }
        }

        public ICommand OpenFolderCommand
        {
            get
            {
                _openFolderCommand = _openFolderCommand ??
                                     new MvxCommand<CategoryDecor>(DoOpenFolderCommand);
                return _openFolderCommand;
            }
        }

        /// <summary>
        /// category must not be null, because its CategoryType is read directly. For example, if
        /// the screen was opened with fromFolder set to Inbox's value, tapping Inbox closes this
        /// screen on non-iOS platforms, while on iOS it opens a GepsListViewModel for Inbox with a
        /// page size of 10.
        /// </summary>
        private void DoOpenFolderCommand(CategoryDecor category)
        {
            SelectedCategory = category;
            if (category.CategoryType == _folder &&
                Mvx.Resolve<ITargetPlatform>().Platform != Platform.iOS)
                Close(this);
            else
                ShowViewModel<GepsListViewModel>(new {toFolder = (int)category.CategoryType, pageSize = 10});
        }

        public override async void Activated()
        {
            base.Activated();
            // When CheckHostReachability returns false, nothing is loaded and DataLoaded is not
            // called.
            if (CheckHostReachability(false))
            {
                if (Mvx.Resolve<ITargetPlatform>().Platform != Platform.iOS)
                {
                    var data = await Mvx.Resolve<IProfileComponent>().GetPersonalData();
                    // On non-iOS platforms, a missing or unconfirmed profile redirects to
                    // GepsListViewModel and returns before categories are requested or DataLoaded
                    // is called.
                    if (data == null || !data.IsConfirmedProfile)
                    {
                        ShowViewModel<GepsListViewModel>(new {param = 1.ToString()});
                        return;
                    }
                }
                ShowIndicator();
                var getMessagesResp =
                    await GepsContentProvider.GetMessagesByCategory(null, null, null, null, true, null, false);
                HideIndicator();
                if (CheckServiceResponse(getMessagesResp))
                {
                    if (getMessagesResp.Data.CategoryList != null)
                    {
                        var categories =
                            getMessagesResp.Data.CategoryList.Select(x => new CategoryDecor(x))
                                .ToList();
                        // For each of Deleted, Draft, Inbox and Outbox not found in the response,
                        // a placeholder with a fixed name and IsDummy set is appended.
                        if (categories.FirstOrDefault(x => x.CategoryType == GepsMessageType.Deleted) == null)
                            categories.Add(new CategoryDecor(new Category {Name = "deleted"}) {IsDummy = true});
                        if (categories.FirstOrDefault(x => x.CategoryType == GepsMessageType.Draft) == null)
                            categories.Add(new CategoryDecor(new Category {Name = "draft"}) {IsDummy = true});
                        if (categories.FirstOrDefault(x => x.CategoryType == GepsMessageType.Inbox) == null)
                            categories.Add(new CategoryDecor(new Category {Name = "in"}) {IsDummy = true});
                        if (categories.FirstOrDefault(x => x.CategoryType == GepsMessageType.Outbox) == null)
                            categories.Add(new CategoryDecor(new Category {Name = "out"}) {IsDummy = true});
                        // Sorting uses the enum's underlying values, so the order follows
                        // GepsMessageType rather than the order of the response.
                        categories.Sort((x, y) => x.CategoryType.CompareTo(y.CategoryType));
                        Categories = categories;
                        RaisePropertyChanged(() => Categories);
                    }
                }
                // This is reached after a failed or empty response too, once the profile check has
                // passed.
                DataLoaded();
            }
        }
    }
}
