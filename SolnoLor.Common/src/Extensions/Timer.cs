/*
 * A repeating timer built on a CancellationTokenSource. The constructor schedules a loop that
 * waits the due time, then calls the callback with state every period until cancelled. Disposing
 * the timer cancels it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SolnoLor.Common.Extensions
{
    public sealed class Timer : CancellationTokenSource
    {
        public Timer(Action<object> callback, object state, int millisecondsDueTime, int millisecondsPeriod, bool waitForCallbackBeforeNextPeriod = false)
        {
            // OnlyOnRanToCompletion means that cancelling during the initial delay skips the loop
            // entirely.
            Task.Delay(millisecondsDueTime, Token).ContinueWith(async (t, s) =>
            {
                var tuple = (Tuple<Action<object>, object>)s;

                while (!IsCancellationRequested)
                {
                    // When true, the callback runs inline, so the next period starts after it
                    // returns. Otherwise it is queued and the delay starts at once, so callbacks
                    // can overlap.
                    if (waitForCallbackBeforeNextPeriod)
                    {
                        tuple.Item1.Invoke(tuple.Item2);
                    }
                    else
                    {
                        Task.Run(() => tuple.Item1.Invoke(tuple.Item2));
                    }

                    await Task.Delay(millisecondsPeriod, Token).ConfigureAwait(false);
                }
            },
            Tuple.Create(callback, state),
            CancellationToken.None,
            TaskContinuationOptions.ExecuteSynchronously | TaskContinuationOptions.OnlyOnRanToCompletion,
            TaskScheduler.Default);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancelling before the base dispose stops the loop at its next delay or check.
                Cancel();
            }

            base.Dispose(disposing);
        }
    }
}
