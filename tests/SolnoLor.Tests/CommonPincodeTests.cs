/*
 * Drives UserPincodeViewModel by assigning whole PINs to its Pin property, as a finished keypad
 * entry would. The tests then check its flags and the value stored in Settings.UserPincode. With
 * no stored PIN, the first entry is held and a second entry must match it; only then is the salted
 * hash of the PIN with Settings.PincodeAddition stored. With a stored hash, a single entry is
 * hashed the same way and compared. Each test starts from a new CommonTestPlatform, so settings
 * are empty unless the test seeds them before creating the view model.
 */
using SolnoLor.Common;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.ContentProviders;
using SolnoLor.Utilities.Helpers;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The PIN screen: a new PIN is typed twice; a stored PIN is checked against its salted hash.
    /// </summary>
    public class CommonPincodeTests
    {
        private static UserPincodeViewModel CreateViewModel(CommonTestPlatform platform)
        {
            // The test platform goes in as the second argument and the last argument is null; each
            // call gives a view model on which no entry has been made yet.
            return new UserPincodeViewModel(new AuthorizationVALNOZOContentProvider(), platform, new ProfileContentProvider(), null);
        }

        [Fact]
        public void ConfirmationThatDiffersStartsOverAndStoresNothing()
        {
            var platform = new CommonTestPlatform();
            var viewModel = CreateViewModel(platform);

            viewModel.Pin = "1111";
            // With no stored PIN, the first entry only moves the view model to the confirmation
            // step.
            Assert.True(viewModel.IsSecondInput);
            viewModel.Pin = "2222";

            Assert.True(viewModel.IsEnteredCodeNotValid);
            Assert.True(viewModel.IsInitialFromWrongSecond);
            // A mismatched confirmation stores nothing and flags the return to the first entry, so
            // the user starts the new PIN over.
            Assert.True(string.IsNullOrEmpty(Settings.UserPincode));
        }

        [Fact]
        public void MatchingConfirmationStoresTheSaltedHashOfThePin()
        {
            var platform = new CommonTestPlatform();
            // Seeded before the view model is created, so the expected hash below uses a known
            // addition.
            Settings.PincodeAddition = "addition";
            var viewModel = CreateViewModel(platform);

            viewModel.Pin = "1111";
            viewModel.Pin = "1111";

            // What gets stored is the salted hash rather than the digits; the same helper computes
            // the expected value, so the test also fixes the argument order of PIN then addition.
            Assert.Equal(CryptoHelper.GetSaltedHash("1111", "addition"), Settings.UserPincode);
            Assert.Equal(CheckState.Succes, viewModel.PinCodeCheckState);
        }

        [Fact]
        public void WrongPinIsRejectedWithNotValidCodeAndAskedAgain()
        {
            var platform = new CommonTestPlatform();
            Settings.PincodeAddition = "addition";
            // Seeding a hash makes the view model check the entry against it instead of asking for
            // a new PIN.
            Settings.UserPincode = CryptoHelper.GetSaltedHash("1234", "addition");
            var viewModel = CreateViewModel(platform);

            viewModel.Pin = "4321";

            Assert.True(viewModel.IsEnteredCodeNotValid);
            Assert.Equal(StringResources.NotValidCode, viewModel.WrongPinErrorText);
            // IsCheckInput stays true, so the next entry is checked again against the same stored
            // hash.
            Assert.True(viewModel.IsCheckInput);
            Assert.NotEqual(CheckState.Succes, viewModel.PinCodeCheckState);
        }

        [Fact]
        public void RightPinIsAccepted()
        {
            var platform = new CommonTestPlatform();
            Settings.PincodeAddition = "addition";
            Settings.UserPincode = CryptoHelper.GetSaltedHash("1234", "addition");
            var viewModel = CreateViewModel(platform);

            viewModel.Pin = "1234";

            Assert.False(viewModel.IsEnteredCodeNotValid);
            // A right PIN both completes the PIN step and marks the check as a success.
            Assert.True(viewModel.CompletePinSetting);
            Assert.Equal(CheckState.Succes, viewModel.PinCodeCheckState);
        }
    }
}
