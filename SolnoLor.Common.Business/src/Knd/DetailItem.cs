/*
 * Base class for detail-screen models: it holds a public list of DetailSection values and the
 * busy-capable view model passed in at construction, and offers FilterEmpty, which copies sections
 * while dropping blank rows and any section left without rows. It derives from
 * MvxNavigatingObject, so subclasses can use MvvmCross navigation.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using SolnoLor.Common.ViewModels.Base;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public abstract class DetailItem : MvxNavigatingObject
    {
        /// <summary>
        /// Owning view model supplied through the subclass constructor; it is stored as given,
        /// without a null check.
        /// </summary>
        protected readonly BusyCapableViewModel ViewModel;

        /// <summary>
        /// Starts empty; FilterEmpty never writes to it and only returns a new list.
        /// </summary>
        public List<DetailSection> Sections = new List<DetailSection>();


        protected DetailItem(BusyCapableViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// Builds new sections and drops rows whose relevant text is blank: Subtitle for
        /// TitleAndValue, Title for OnlyTitle. Sections left with no rows are dropped. Other
        /// section types are never filtered; their rows are kept as they are.
        /// </summary>
        protected List<DetailSection> FilterEmpty(List<DetailSection> rawList)
        {
            var list = new List<DetailSection>();
            foreach (var section in rawList)
            {
                // Rows is copied so the removals below change only the new list while the loop
                // walks the original section.Rows.
                var newSection = new DetailSection
                {
                    ColorStyle = section.ColorStyle,
                    Subtitle = section.Subtitle,
                    Title = section.Title,
                    Type = section.Type,
                    Rows = new List<DetailRow>(section.Rows),
                };
                foreach (var row in section.Rows)
                {
                    string content = null;
                    switch (section.Type)
                    {
                        case DetailSection.ViewType.TitleAndValue:
                            content = row.Subtitle;
                            break;
                        case DetailSection.ViewType.OnlyTitle:
                            content = row.Title;
                            break;
                        default:
                            continue;
                    }
                    // Trim makes whitespace-only text count as blank, and a null value also counts
                    // as blank.
                    if (string.IsNullOrEmpty(content?.Trim()))
                    {
                        newSection.Rows.Remove(row);
                    }
                }

                if (newSection.Rows.Count > 0)
                {
                    list.Add(newSection);
                }
            }
            return list;
        }
    }
}
