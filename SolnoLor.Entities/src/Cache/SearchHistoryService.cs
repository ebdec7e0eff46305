/*
 * Stores search history rows in a SQLite table through sqlite-net attributes. The query text is
 * the primary key, so there is at most one row per distinct query.
 */
using SQLite;

namespace SolnoLor.Entities.Cache
{
    [Table("SearchHistoryService")]
    public class SearchHistoryService
    {
        [PrimaryKey]
        public string Query { get; set; }

        public long Timestamp { get; set; }
    }
}
