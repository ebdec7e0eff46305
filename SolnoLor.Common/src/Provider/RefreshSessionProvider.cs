/*
 * Refreshes the session access token through the authorization content provider, serialized by a
 * one-slot semaphore so concurrent callers run one at a time. A refresh that succeeded within the
 * last ten seconds counts as still good, so callers queued behind a successful refresh return true
 * without a second request. Any failure is traced and reported as false, not thrown.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Extensions;
using SolnoLor.SAL.Providers;
using SolnoLor.Utilities.TargetPlatform;
using System.Threading;

namespace SolnoLor.Common.Provider
{
	public class RefreshSessionProvider : IRefreshSessionProvider
	{
		private readonly SemaphoreSlim _locker = new SemaphoreSlim(1, 1);
		private readonly IAuthorizationVALNOZOContentProvider _valnozoContentProvider;
		private readonly ITargetPlatform _targetPlatform;
		private DateTime? _lastRefreshTime;

		public RefreshSessionProvider()
		{
			_valnozoContentProvider = Mvx.Resolve<IAuthorizationVALNOZOContentProvider>();
			_targetPlatform = Mvx.Resolve<ITargetPlatform>();
		}

		public async Task<bool> RefreshTokens()
		{
			await _locker.WaitAsync();
			try
			{
				// E.g. a success 7 seconds ago returns true at once, one 11 seconds ago refreshes
				// again; only successes set _lastRefreshTime, so a failure lets the next call
				// retry immediately.
				if (_lastRefreshTime.HasValue && (DateTime.Now - _lastRefreshTime.Value).TotalSeconds <= 10)
				{
					return true;
				}
				return await Refresh();

			}
			catch (Exception ex)
			{
				Mvx.Trace($"Error while refreshing session: {ex.Message}");
				return false;
			}
			finally
			{
				_locker.Release();
			}
		}

		private async Task<bool> Refresh()
		{
			try
			{
				// All six values must be present, otherwise no request is made and false is
				// returned.
				if (Settings.DeviceAuthId.HasValue()
					&& Settings.EntToken.HasValue()
					&& Settings.ValnozoOid.HasValue()
					&& _targetPlatform.DeviceName.HasValue()
					&& SAL.Security.Session.Instance.AccessToken.HasValue()
					&& _targetPlatform.DeviceType.HasValue())
				{
					var refreshResult = await _valnozoContentProvider.RefreshToken(
						Settings.ValnozoOid,
						SAL.Security.Session.Instance.AccessToken,
						Settings.DeviceAuthId,
						_targetPlatform.DeviceName,
						_targetPlatform.DeviceType,
						Settings.EntToken);

					// Both the transport result and its payload must be free of errors; only then
					// is the new access token stored in Settings and the time recorded.
					if (!refreshResult.HasError && refreshResult.Data != null
						&& !refreshResult.Data.HasError)
					{
						_lastRefreshTime = DateTime.Now;
						Settings.AccessToken = refreshResult.Data.AccessToken;
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				Mvx.Trace($"{ex.Message} {ex.StackTrace}");
			}
			return false;
		}
	}
}
