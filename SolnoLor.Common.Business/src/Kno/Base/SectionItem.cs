/*
 * Section model grouping RowItems under a title; Rows starts as an empty list so callers can add
 * at once, and IsCollapsed notifies only on a real change.
 */
using System.Collections.Generic;
using MvvmCross.Platform.UI;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class SectionItem : BaseItem
    {
        public List<RowItem> Rows { get; set; }

        public bool IsExpandable { get; set; }

        /// <summary>
        /// Defaults to true, so an expandable section appears collapsed until toggled.
        /// </summary>
        private bool _isCollapsed = true;

        public bool IsCollapsed
        {
            get { return _isCollapsed; }
            set
            {
                if (value == _isCollapsed)
                    return;
                _isCollapsed = value;
                RaisePropertyChanged(() => IsCollapsed);
            }
        }

        public bool IsBottomDividerVisible { get; set; }

        public SectionItem()
        {
            Rows = new List<RowItem>();
        }
    }
}
