/*
 * Exposes the platform settings implementation lazily, resolving ISettings from the MvvmCross
 * container on the first read of Current and throwing NotImplementedException when that lookup
 * yields null.
 */
using System;
using MvvmCross.Platform;
using Plugin.Settings.Abstractions;

namespace SolnoLor.Common.Helpers
{
	/// <summary>
	/// Cross platform Settings implemenations
	/// </summary>
	public static class GuCrossSettings
	{
		/// <summary>
		/// PublicationOnly lets racing first readers each run CreateSettings and keeps one result;
		/// an exception from the resolve is not cached, so a later read retries.
		/// </summary>
		static Lazy<ISettings> _settings = new Lazy<ISettings>(() => CreateSettings(), System.Threading.LazyThreadSafetyMode.PublicationOnly);
		/// <summary>
		/// Gets the current settings plugin in use
		/// </summary>
		public static ISettings Current
		{
			get
			{
				var ret = _settings.Value;
				// The Lazy keeps a null result, so every later read throws again.
				if (ret == null)
				{
					throw NotImplementedInReferenceAssembly();
				}
				return ret;
			}
		}

		private static ISettings CreateSettings()
		{
			return Mvx.Resolve<ISettings>();
		}

		internal static Exception NotImplementedInReferenceAssembly()
		{
			return new NotImplementedException("This functionality is not implemented in the portable version of this assembly.  You should reference the Xam.Plugins.Settings NuGet package from your main application project in order to reference the platform-specific implementation.");
		}
	}
}
