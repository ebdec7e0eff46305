using System;
using MvvmCross.Platform.Platform;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace SolnoLor.Business.Droid
{
    /// <summary>
    /// Debug trace.
    /// </summary>
    public class DebugTrace : IMvxTrace
    {
        /// <summary>
        /// Trace the specified level, tag and message.
        /// </summary>
        /// <param name="level">Level.</param>
        /// <param name="tag">Tag.</param>
        /// <param name="message">Message provider.</param>
        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
            // The provider is invoked on every call, so its work runs even when nothing would
            // filter the level.
            Debug.WriteLine(tag + ":" + level + ":" + message());
        }

        /// <summary>
        /// Trace the specified level, tag and message.
        /// </summary>
        /// <param name="level">Level.</param>
        /// <param name="tag">Tag.</param>
        /// <param name="message">Message.</param>
        public void Trace(MvxTraceLevel level, string tag, string message)
        {
            Debug.WriteLine(tag + ":" + level + ":" + message);
        }

        /// <summary>
        /// Trace the specified level, tag, message and args.
        /// </summary>
        /// <param name="level">Level.</param>
        /// <param name="tag">Tag.</param>
        /// <param name="message">Message.</param>
        /// <param name="args">Arguments.</param>
        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            // The concatenated text is used as the format string, so a tag containing braces can
            // break formatting of args.
            Debug.WriteLine(tag + ":" + level + ":" + message, args);
        }
    }
}
