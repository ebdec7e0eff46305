/*
 * Builds a fixed, numbered list of three info points for a page about editing personal data. The
 * first and third points carry a highlighted phrase and a command: one switches the menu to the
 * profile section, the other opens the feed filtered to orders. Both commands are created on first
 * read and cached. The constructor reads them while building the list, so each point holds the
 * same instance the properties later return.
 */
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Hints;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Common;
using SolnoLor.Common.ViewModels.Feed;
using System.Collections.Generic;
using System.Windows.Input;

namespace SolnoLor.Common.ViewModels.Services
{
    public class EditPersonalDataInfoViewModel : BusyCapableViewModel
    {
        MvxCommand _openOrdersCommand;

        public EditPersonalDataInfoViewModel()
        {
            // The second point passes neither highlighted text nor a command, so its
            // HighlightedText and OnSelect stay null.
            InfoPoints = new List<InfoPoint>
            {
                new InfoPoint(1, StringResources.EditPersonalDataInfo_Text1, StringResources.EditPersonalDataInfo_Text1Highlight, OpenProfileCommand),
                new InfoPoint(2, StringResources.EditPersonalDataInfo_Text2),
                new InfoPoint(3, StringResources.EditPersonalDataInfo_Text3, StringResources.EditPersonalDataInfo_Text3Highlight, OpenOrdersCommand)
            };
        }

        public override string PageTitle => StringResources.EditPersonalDataInfo_PageTitle;

        public List<InfoPoint> InfoPoints { get; private set; }

        MvxCommand _openProfileCommand;
        public ICommand OpenProfileCommand
        {
            get
            {
                _openProfileCommand = _openProfileCommand ?? new MvxCommand(() =>
                {
                    // Changes the menu section through a presentation hint rather than pushing a
                    // new view model.
                    ChangePresentation(new OpenMenuItemHint { Section = Section.Profile });
                });

                return _openProfileCommand;
            }
        }

        public ICommand OpenOrdersCommand
        {
            get
            {
                _openOrdersCommand = _openOrdersCommand ?? new MvxCommand(() =>
                {
                    // The anonymous object's property names, menuSection and groupName, are the
                    // navigation parameter names the feed view model receives.
                    ShowViewModel<FeedViewModel>(new
                    {
                        menuSection = Section.Feed,
                        groupName = "Order"
                    });
                });

                return _openOrdersCommand;
            }
        }
    }

    public class InfoPoint
    {
        /// <summary>
        /// highlightedText and onSelect default to null for points that are plain text only;
        /// displayedId is the number shown, not a list index.
        /// </summary>
        public InfoPoint(int displayedId, string text, string highlightedText = null, ICommand onSelect = null)
        {
            DisplayedId = displayedId;
            Text = text;
            HighlightedText = highlightedText;
            OnSelect = onSelect;
        }

        public int DisplayedId { get; private set; }

        public string Text { get; private set; }

        public string HighlightedText { get; private set; }

        public ICommand OnSelect { get; private set; }
    }
}
