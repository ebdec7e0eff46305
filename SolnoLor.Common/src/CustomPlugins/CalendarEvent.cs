/*
 * Plain settable data for one calendar entry. Duration is nullable, so an entry may carry no
 * length at all.
 */
using System;

namespace SolnoLor.Common.CustomPlugins
{
    public class CalendarEvent
    {
        public DateTime Date { get; set; }

        public TimeSpan? Duration { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Address { get; set; }
    }
}
