using SolnoLor.Common;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J38: the side menu's "About app" shows the app's version, and a legal text opens under its title.
    /// </summary>
    public class J38AboutTests
    {
        [Theory]
        [InlineData("client", "drawer", "#about_application_version")]
        [InlineData("business", "tap ivBurger", "#versionAppValue")]
        public void AboutShowsTheVersionAndOpensTheLicence(string app, string openMenu, string version)
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn(app, url))
            {
                var about = session.Do(openMenu, "tap About app");
                Assert.Contains(version + " \"Версия ", about);

                var licence = session.Do("tap Лицензионное соглашение");
                Assert.Contains("#toolbar_title \"" + StringResources.LicenseAgreement + "\"", licence);
            }
        }
    }
}
