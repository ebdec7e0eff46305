/*
 * Wraps Android's KeyChain alias chooser in a Task. GetKeyAlias opens the system certificate
 * picker on the current activity and returns a task that completes when the Alias callback fires
 * or when the timer elapses. Alias reads the certificate chain and private key for the chosen
 * alias and completes the task with them; a timeout completes it with null. The completion source
 * and timer are shared fields that each call replaces. TimeOutTimerCallBack is the common teardown
 * that cancels the timer and clears both fields.
 */
using System;
using System.Threading.Tasks;
using Android.Runtime;
using Android.Security;
using Android.Security.Keystore;
using Android.Webkit;
using Java.Security;
using Java.Security.Cert;
using static Android.Security.KeyChain;

namespace SolnoLor.Client.Droid.Extensions.KeyChain
{
	public class SelectPrivateKeyTaskResult
	{
		/// <summary>
		/// Cert holds the certificate chain that KeyChain returns for the alias.
		/// </summary>
		public IPrivateKey Privatekey { get; set; }
		public X509Certificate[] Cert { get; set; }
		public string Alias { get; set; }
	}

	[Register("SolnoLor.Client.Droid.extensions.keychain.SelectPrivateKeyTask")]
	public class SelectPrivateKeyTask : Java.Lang.Object, IKeyChainAliasCallback
	{
		/// <summary>
		/// Created by each GetKeyAlias call and set to null by the teardown. TrySetResult is used
		/// so that a second completion attempt is ignored instead of throwing.
		/// </summary>
		private TaskCompletionSource<SelectPrivateKeyTaskResult> _taskCompletionSource;

		private SolnoLor.Common.Extensions.Timer _timer;

		public SelectPrivateKeyTask()
		{
		}

		/// <summary>
		/// The key types, issuer principals, host and port from the WebView client-certificate
		/// request are passed straight to the chooser.
		/// </summary>
		public Task<SelectPrivateKeyTaskResult> GetKeyAlias(ClientCertRequest request)
		{
			_taskCompletionSource = new TaskCompletionSource<SelectPrivateKeyTaskResult>();

			ChoosePrivateKeyAlias(AppCondition.Instance.CurrentActivity, this,
				request.GetKeyTypes(), request.GetPrincipals(), request.Host, request.Port, null);

			// The timer is started after the chooser is launched. Its callback ends the wait with
			// a null result if Alias has not completed the task first.
			_timer = new SolnoLor.Common.Extensions.Timer(TimeOutTimerCallBack, null, 100000, 100000, false);

			return _taskCompletionSource.Task;
		}

		/// <summary>
		/// Variant that passes only host and port, with no key-type or issuer filters.
		/// </summary>
		public Task<SelectPrivateKeyTaskResult> GetKeyAlias(string host, int port)
		{
			_taskCompletionSource = new TaskCompletionSource<SelectPrivateKeyTaskResult>();

			ChoosePrivateKeyAlias(AppCondition.Instance.CurrentActivity, this,
				null, null, host, port, null);

			_timer = new SolnoLor.Common.Extensions.Timer(TimeOutTimerCallBack, null, 100000, 100000, false);

			return _taskCompletionSource.Task;
		}

		/// <summary>
		/// The timer is cancelled before the null result is attempted, and both fields are cleared
		/// afterwards. A second call finds _timer null and throws, which the catch absorbs, so
		/// repeating the call does nothing.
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
		/// KeyChain callback after the user chooses. Any exception while reading the chain or key
		/// is swallowed, and the task is then completed with null.
		/// </summary>
		public void Alias(string alias)
		{
			try
			{
				var result = new SelectPrivateKeyTaskResult();
				result.Cert = GetCertificateChain(AppCondition.Instance.CurrentActivity, alias);
				result.Privatekey = GetPrivateKey(AppCondition.Instance.CurrentActivity, alias);
				result.Alias = alias;

				// The task is completed here before the finally block runs the teardown, so the
				// teardown's TrySetResult(null) returns false and the real result stands.
				_taskCompletionSource.TrySetResult(result);
			}
			catch (Exception ex)
			{
			}
			finally
			{
				// Runs in every case. When reading the chain or key failed, this is what completes
				// the task with null.
				TimeOutTimerCallBack(null);
			}
		}

		/// <summary>
		/// Declared with new, so it runs only when called through this type, not through
		/// Java.Lang.Object. It only tears down the pending request.
		/// </summary>
		public new void Dispose()
		{
			TimeOutTimerCallBack(null);
		}
	}
}
