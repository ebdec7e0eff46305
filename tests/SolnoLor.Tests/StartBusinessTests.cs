/*
 * Drives the Business app through text commands sent by StartSession against a local server from
 * StartServer, then checks the returned screen dumps. Two sessions run in turn on one data
 * directory, so the second start finds the PIN and sign-in the first one stored. The server
 * outlives both sessions, and the directory is deleted in finally even when an assertion fails.
 */
using System.IO;
using System.Linq;
using SolnoLor.Common;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The Business app's start path in the stand-in device against stubs/Server: on empty data the
    /// tutorial, login, the Custom server, web sign-in, a new PIN, the organisation and the root
    /// screen with the user's name; started again on the same data it asks for the PIN.
    /// </summary>
    public class StartBusinessTests
    {
        [Fact]
        public void FirstStartSignsInAndTheNextStartOpensWithThePin()
        {
            // A new, uniquely named directory gives the first start empty data.
            var data = Directory.CreateTempSubdirectory("solnolor-business-").FullName;
            // The first user and organisations of stubs/Server/data.
            const string name = "#fio \"Ivanov Ivan Ivanovich\"";
            // Built from the resource so the expected text follows it. A " gone" suffix marks the
            // warning as present but hidden.
            var pinError = "TextView #keyboard_warning_text \"" + StringResources.NotValidCode + "\"";
            try
            {
                using (var server = StartSession.StartServer(out var url))
                {
                    using (var first = new StartSession("business", data, url))
                    {
                        Assert.Equal("ok", first.Started);
                        Assert.StartsWith("activity FirstUsageTutorialView", first.Send("screen"));

                        var login = first.Do("item tutorial_pager 3", "tap FirstUsTut_LoginButton");
                        Assert.Contains("#login_button \"Войти\"", login);
                        Assert.Contains("#enviroment_settings_view \"Prod\"", login);

                        var custom = first.Do("tap enviroment_settings_view", "tap Custom");
                        // The server's url appears as the prefilled Custom base address.
                        Assert.Contains("#custom_base_gu_url \"" + url + "\"", custom);
                        Assert.Contains("#enviroment_settings_view \"Custom\"", first.Do("tap buttonSave"));

                        Assert.Contains("#keyboard_text", first.Do("tap login_button"));
                        // The PIN is entered twice, as new PIN and confirmation, then the
                        // fingerprint offer is declined before organisations show.
                        var orgs = first.Do(Pin("1234").Concat(Pin("1234")).Append("tap fragment_fingerprint_no").ToArray());
                        Assert.Contains("\"LLC Romashka\"", orgs);
                        Assert.Contains("\"IE Ivanov I. I.\"", orgs);

                        // Chooses the first organisation, then opens the side menu where the
                        // user's name appears.
                        var root = first.Do("item list 0", "tap ivBurger");
                        Assert.StartsWith("activity RootView", root);
                        Assert.Contains(name, root);
                    }

                    using (var next = new StartSession("business", data, url))
                    {
                        Assert.Equal("ok", next.Started);
                        Assert.Contains(pinError + " gone", next.Send("screen"));

                        var wrong = next.Do(Pin("9999"));
                        // Matching one whole trimmed line excludes a " gone" suffix, so this
                        // passes only when the warning is visible.
                        Assert.Contains(pinError, wrong.Split('\n').Select(line => line.Trim()));

                        var root = next.Do(Pin("1234").Append("tap ivBurger").ToArray());
                        Assert.StartsWith("activity RootView", root);
                        Assert.Contains(name, root);
                    }
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        /// <summary>
        /// Turns each digit into a tap, e.g. "12" gives "tap digit_1", "tap digit_2".
        /// </summary>
        private static string[] Pin(string digits)
        {
            return digits.Select(digit => "tap digit_" + digit).ToArray();
        }
    }
}
