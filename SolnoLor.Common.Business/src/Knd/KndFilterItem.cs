/*
 * Filter criteria for inspections, with optional status, year and month plus selection and
 * screen-rotation flags; isEmpty is true only when all three criteria are null.
 */
using SolnoLor.Entities.KND;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class KndFilterItem
    {
        public bool HandleScreenRotate { get; set; }

        public KndInspStatus? Status { get; set; }
        public bool IsSelected { get; set; } = false;
        public int? Year { get; set; }
        public int? Month { get; set; }

        public bool isEmpty => Month == null && Year == null && Status == null;
    }
}
