using SQLite;

namespace SolnoLor.Entities.OfflineServices
{
    /// <summary>
    /// Table linking a catalogue service to a department that renders it.
    /// </summary>
    [Table("CatalogServiceToDepartmentLink")]
    public class CatalogServiceToDepartmentLink
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string ServiceId { get; set; }

        public string DepartmentId { get; set; }
    }
}
