/*
 * Analytics contract: a Start taking an API key, named events with optional JSON text, and error
 * reports.
 */
using System;

namespace SolnoLor.Utilities.Interfaces
{
    public interface IMetrica
    {
        void Start(string apiKey);

        void ReportEvent(string eventName);

        void ReportEvent(string eventName, string jsonInfoString);

        void ReportError(string message, Exception ex);
    }
}
