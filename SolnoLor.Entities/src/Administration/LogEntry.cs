using System;
using SQLite;

namespace SolnoLor.Entities.Administration
{
    /// <summary>
    /// Table of the app's log records.
    /// </summary>
    [Table("LogEntry")]
    public class LogEntry
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public DateTime Created { get; set; }

        public string Message { get; set; }
    }
}
