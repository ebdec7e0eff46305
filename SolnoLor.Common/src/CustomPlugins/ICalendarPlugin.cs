/*
 * Declares calendar operations for platform implementations: add, delete, update and find events,
 * each awaited. Boolean results report only success or failure, while a failure's description
 * arrives separately as a string through OnError, so subscribe before calling.
 */
using System;
using System.Threading.Tasks;

namespace SolnoLor.Common.CustomPlugins
{
    public interface ICalendarPlugin
    {
        /// <summary>
        /// Добавить событие в календарь
        /// </summary>
        /// <param name="calendarEvent">Событие календаря</param>
        Task<bool> AddEvent(CalendarEvent calendarEvent);

        Task<bool> DeleteEvent(CalendarEvent calendarEvent);
        /// <summary>
        /// Takes both the existing event and its replacement, not a single edited event.
        /// </summary>
        Task<bool> UpdateEvent(CalendarEvent oldEvent, CalendarEvent newEvent);
        /// <summary>
        /// Найти событие в календаре
        /// </summary>
        /// <param name="calendarEvent">Событие календаря</param>
        Task<CalendarEvent> FindEvent(CalendarEvent calendarEvent);
        /// <summary>
        /// Событие при возникновении ошибки после обращения
        /// </summary>
        event EventHandler<string> OnError;
    }
}
