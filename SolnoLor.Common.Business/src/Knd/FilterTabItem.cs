/*
 * Plain data holder pairing a KndType with a display name, a record count and a numeric date.
 */
using SolnoLor.Entities.KND;

namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class FilterTabItem
    {
        public KndType KndType;
        public string Name;
        public int CountRecords;
        public long Date;
    }
}
