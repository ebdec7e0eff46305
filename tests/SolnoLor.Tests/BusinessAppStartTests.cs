/*
 * Checks which view model BusinessAppStart.Start requests for a first launch, a returning user and
 * a stored PIN, reading it back from CommonTestPlatform's record of requests. Settings are written
 * before Start to set up each case. The first test calls Start twice to see that the first run
 * clears the first-launch flag and stores the salt and PIN addition.
 */
using SolnoLor.Common.Business;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The Business app's first screen: the tutorial on a first launch, then login without a
    /// stored PIN and the PIN screen with one.
    /// </summary>
    public class BusinessAppStartTests
    {
        [Fact]
        public void FirstLaunchShowsTheTutorialOnce()
        {
            var platform = new CommonTestPlatform();

            new BusinessAppStart().Start();

            Assert.Equal(typeof(FirstUsageTutorialViewModel), platform.LastRequested);
            Assert.False(Settings.IsFirstLaunch);
            Assert.False(string.IsNullOrEmpty(Settings.Salt));
            Assert.Equal("vendor-1", Settings.PincodeAddition);

            new BusinessAppStart().Start();

            Assert.Equal(typeof(LoginViewModel), platform.LastRequested);
        }

        [Fact]
        public void UserWhoLoggedInBeforeGoesToLoginWithoutTheTutorial()
        {
            var platform = new CommonTestPlatform();
            Settings.ValnozoOid = "1000";

            new BusinessAppStart().Start();

            Assert.Equal(typeof(LoginViewModel), platform.LastRequested);
            // Single shows that the tutorial was never requested on the way to login.
            Assert.Single(platform.Requests);
        }

        [Fact]
        public void StoredPinOpensThePinScreen()
        {
            var platform = new CommonTestPlatform();
            Settings.IsFirstLaunch = false;
            Settings.UserPincode = "stored-hash";

            new BusinessAppStart().Start();

            Assert.Equal(typeof(UserPincodeViewModel), platform.LastRequested);
        }
    }
}
