/*
 * Row describing a requirement status: its name, a new flag and the color for the status.
 */
using MvvmCross.Platform.UI;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public class StatusRow : RowItem
    {
        public string ReqName { get; set; }

        public bool IsNew { get; set; }

        public MvxColor StatusColor { get; set; }
    }
}
