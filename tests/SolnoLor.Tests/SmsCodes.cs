/*
 * Collects verification codes from log messages: CreateLogger returns this object only for the
 * "SolnoLor.Server.Sms" category and a no-op logger for every other one. Each matching message
 * adds its code to a thread-safe queue, and Last reads the newest.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace SolnoLor.Tests
{
    /// <summary>The codes the server's SMS gateway stand-in logs.</summary>
    sealed class SmsCodes : ILoggerProvider, ILogger
    {
        readonly System.Collections.Concurrent.ConcurrentQueue<string> codes = new System.Collections.Concurrent.ConcurrentQueue<string>();

        /// <summary>
        /// Returns "none" instead of null when no code has been logged yet.
        /// </summary>
        public string Last => codes.LastOrDefault() ?? "none";

        public ILogger CreateLogger(string categoryName) => categoryName == "SolnoLor.Server.Sms" ? this : Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance;

        public IDisposable BeginScope<TState>(TState state) => null;

        public bool IsEnabled(LogLevel logLevel) => true;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            // For example, "sent code 4821" yields "4821"; only the first match in a message
            // counts.
            var match = System.Text.RegularExpressions.Regex.Match(formatter(state, exception), @"code (\d+)");
            if (match.Success)
            {
                codes.Enqueue(match.Groups[1].Value);
            }
        }

        public void Dispose()
        {
        }
    }
}
