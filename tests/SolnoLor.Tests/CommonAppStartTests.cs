/*
 * Tests how GuAppStart chooses the first screen. Each test builds a fresh CommonTestPlatform,
 * seeds at most one setting, calls Start once and reads the chosen screen from the platform's
 * recorded requests. Only a stored PIN leads to the PIN screen. Otherwise login opens, and
 * isFirstLaunch depends on whether an earlier login left a ValnozoOid.
 */
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The first screen: login when no PIN is stored, the PIN screen otherwise.
    /// </summary>
    public class CommonAppStartTests
    {
        [Fact]
        public void WithoutStoredPinTheAppOpensLoginAsFirstLaunchAndPreparesSalt()
        {
            // Must be created before Start, because its constructor empties the settings stores
            // and sets up the container that Start resolves from.
            var platform = new CommonTestPlatform();

            // Start navigates instead of returning a value, so the screen it picks shows up only
            // as an entry in platform.Requests.
            new GuAppStart().Start();

            Assert.Equal(typeof(LoginViewModel), platform.LastRequested);
            // Request parameters travel as strings, so the flag is compared as the text "True"
            // rather than as a bool.
            Assert.Equal("True", platform.Requests[0].ParameterValues["isFirstLaunch"]);
            Assert.False(string.IsNullOrEmpty(Settings.Salt));
            // The addition equals the VendorId that CommonTestPlatform reports as the device, so
            // start-up copies it from the device service.
            Assert.Equal("vendor-1", Settings.PincodeAddition);
            // The flag reads false once Start has run, so a later start is not treated as the
            // first.
            Assert.False(Settings.IsFirstLaunch);
        }

        [Fact]
        public void UserWhoLoggedInBeforeIsNotOnFirstLaunch()
        {
            var platform = new CommonTestPlatform();
            // A ValnozoOid from an earlier login is enough to make isFirstLaunch false, even with
            // no PIN stored.
            Settings.ValnozoOid = "1000";

            new GuAppStart().Start();

            Assert.Equal(typeof(LoginViewModel), platform.LastRequested);
            Assert.Equal("False", platform.Requests[0].ParameterValues["isFirstLaunch"]);
        }

        [Fact]
        public void WithStoredPinTheAppOpensThePinScreen()
        {
            var platform = new CommonTestPlatform();
            Settings.UserPincode = "stored-hash";

            new GuAppStart().Start();

            Assert.Equal(typeof(UserPincodeViewModel), platform.LastRequested);
            // With a PIN already stored, Start leaves the salt unset.
            Assert.True(string.IsNullOrEmpty(Settings.Salt));
        }
    }
}
