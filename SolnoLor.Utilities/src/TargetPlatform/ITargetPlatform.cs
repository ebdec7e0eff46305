/*
 * Declares the platform kinds as bit flags, and an interface reporting the current platform
 * together with device and OS details.
 */
using System;

namespace SolnoLor.Utilities.TargetPlatform
{
    /// <summary>
    /// Each member is a distinct bit, so values combine; Droid | iOS is 33.
    /// </summary>
    [Flags]
    public enum Platform
    {
        None = 0,
        Droid = 1,
        WP = 2,
        WinRT = 4,
        Ipad = 8,
        DroidTab = 16,
        iOS = 32,
        MainCitizen = 64,
        Html = 128,
        Desktop = 256,
        PCL = 512,
        UnitTest = 1024,
        WPF = 2048,
        Idiom = 4096,
        /// <summary>
        /// Droid plus DroidTab, value 17.
        /// </summary>
        PhoneTablet = Droid | DroidTab,
        /// <summary>
        /// Six bits summing to 63; MainCitizen and later members are outside All.
        /// </summary>
        All = Droid | WP | WinRT | Ipad | DroidTab | iOS,
    }

    public interface ITargetPlatform
    {
        Platform Platform { get; }

        [Obsolete("Used only for generation Common.Helpers.Settings.DeviceAuthId.")]
        string DeviceUid { get; } // Required only for hash generation

        string DeviceName { get; } // Friendly name

        string DeviceType { get; }
        string DeviceModel { get; } // C010 for example

        string OsVersion { get; } // 7.1 for example
        string OsName { get; } // Android for example
    }
}
