/*
 * Turns Android KeyChain's callback-based private key selection into a Task. GetKeyAlias opens the
 * system chooser on the current activity and returns a task that Alias completes with the chosen
 * alias, its certificate chain and its private key. A timer created with 100000 as due time and
 * period completes the task with null if no answer arrives first. Both paths end in
 * TimeOutTimerCallBack, which cancels the timer and clears the shared fields, so an instance
 * handles one request at a time and a second GetKeyAlias call replaces the pending completion
 * source and timer.
 */
using System;
using System.Threading.Tasks;
using Android.Runtime;
using Android.Security;
using Android.Webkit;
using Java.Security;
using Java.Security.Cert;
using SolnoLor.Common;
using SolnoLor.Common.Extensions;

namespace SolnoLor.Business.Droid.Extensions.KeyChain
{
    /// <summary>
    /// A null result in place of this object means the timer fired first or Alias failed.
    /// </summary>
    public class SelectPrivateKeyTaskResult
    {
        public IPrivateKey Privatekey { get; set; }
        public X509Certificate[] Cert { get; set; }
        public string Alias { get; set; }
    }

    [Register("solnolor.business.droid.extensions.keychain.SelectPrivateKeyTask")]
    public class SelectPrivateKeyTask : Java.Lang.Object, IKeyChainAliasCallback
    {
        /// <summary>
        /// Shared by GetKeyAlias, the timer callback and Alias; it is nulled after completion.
        /// </summary>
        private TaskCompletionSource<SelectPrivateKeyTaskResult> _taskCompletionSource;

        private Timer _timer;

        public SelectPrivateKeyTask()
        {
        }

        public Task<SelectPrivateKeyTaskResult> GetKeyAlias(ClientCertRequest request)
        {
            _taskCompletionSource = new TaskCompletionSource<SelectPrivateKeyTaskResult>();
            // Passing the request's key types, principals, host and port lets the chooser narrow
            // its list.
            Android.Security.KeyChain.ChoosePrivateKeyAlias(AppCondition.Instance.CurrentActivity, this, request.GetKeyTypes(), request.GetPrincipals(), request.Host, request.Port, null);
            _timer = new Timer(TimeOutTimerCallBack, null, 100000, 100000, false);

            return _taskCompletionSource.Task;
        }

        public Task<SelectPrivateKeyTaskResult> GetKeyAlias(string host, int port)
        {
            _taskCompletionSource = new TaskCompletionSource<SelectPrivateKeyTaskResult>();
            // No key type or issuer filter is given, so the chooser offers every available key for
            // this host and port.
            Android.Security.KeyChain.ChoosePrivateKeyAlias(AppCondition.Instance.CurrentActivity, this, null, null, host, port, null);
            _timer = new Timer(TimeOutTimerCallBack, null, 100000, 100000, false);

            return _taskCompletionSource.Task;
        }

        /// <summary>
        /// TrySetResult(null) has no effect when Alias already set a result; exceptions, for
        /// example from fields already cleared by an earlier call, are swallowed, so repeated calls
        /// are harmless.
        /// </summary>
        private void TimeOutTimerCallBack(object obj)
        {
            try
            {
                _timer.Cancel();
                _taskCompletionSource.TrySetResult(null);
                _timer = null;
                _taskCompletionSource = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by KeyChain off the UI thread, which is why the blocking GetCertificateChain and
        /// GetPrivateKey calls are allowed here. Any failure is swallowed, and the task is then
        /// completed with null.
        /// </summary>
        public void Alias(string alias)
        {
            try
            {
                SelectPrivateKeyTaskResult result = new SelectPrivateKeyTaskResult();
                result.Cert = Android.Security.KeyChain.GetCertificateChain(AppCondition.Instance.CurrentActivity, alias);
                result.Privatekey = Android.Security.KeyChain.GetPrivateKey(AppCondition.Instance.CurrentActivity, alias);
                result.Alias = alias;
                // Set before the finally block, so the cleanup's null result that follows is
                // ignored.
                _taskCompletionSource.TrySetResult(result);
            }
            catch (Exception)
            {
            }
            finally
            {
                TimeOutTimerCallBack(null);
            }
        }

        /// <summary>
        /// Completes any pending request with null and stops its timer.
        /// </summary>
        public void Dispose()
        {
            TimeOutTimerCallBack(null);
        }
    }

}
