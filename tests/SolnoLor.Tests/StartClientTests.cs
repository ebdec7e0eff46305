using System.IO;
using System.Linq;
using SolnoLor.Common;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The Client app's start path in the stand-in device against stubs/Server: on empty data login,
    /// the Custom server, web sign-in, a new PIN and the root screen with the user's name; started
    /// again on the same data it asks for the PIN.
    /// </summary>
    public class StartClientTests
    {
        [Fact]
        public void FirstStartSignsInAndTheNextStartOpensWithThePin()
        {
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            // The first user of stubs/Server/data.
            const string name = "TextView #fio \"Ivanov Ivan Ivanovich\"";
            var pinError = "TextView #pincode_text_invalid_code \"" + StringResources.NotValidCode + "\"";
            try
            {
                using (var server = StartSession.StartServer(out var url))
                {
                    using (var first = new StartSession("client", data, url))
                    {
                        Assert.Equal("ok", first.Started);
                        // The first start pages through the tutorial slides to the login buttons.
                        Assert.Contains("#view_pager page=0 of 5", first.Send("screen"));
                        var login = first.Do("item view_pager 4");
                        Assert.StartsWith("activity UnauthorizedHostActivity", login);
                        Assert.Contains("#login_button \"Войти\"", login);
                        Assert.Contains("#enviroment_settings_view \"Prod\"", login);

                        var custom = first.Do("tap choose_server_button", "tap Custom");
                        Assert.Contains("#base_gu_url \"" + url + "\"", custom);
                        Assert.Contains("#enviroment_settings_view \"Custom\"", first.Do("tap btn_save"));

                        Assert.Contains(pinError + " gone", first.Do("tap login_button"));
                        var root = first.Do(Pin("1234").Concat(Pin("1234")).Append("drawer").ToArray());
                        Assert.StartsWith("activity RootView", root);
                        Assert.Contains(name, root);
                    }

                    using (var next = new StartSession("client", data, url))
                    {
                        Assert.Equal("ok", next.Started);
                        // The sensor is there, so the PIN screen offers the fingerprint first.
                        Assert.Contains("#ButtonFingerprintCancel", next.Send("screen"));
                        Assert.Contains(pinError + " gone", next.Do("tap ButtonFingerprintCancel"));

                        var wrong = next.Do(Pin("9999"));
                        Assert.Contains(pinError, wrong.Split('\n').Select(line => line.Trim()));

                        var root = next.Do(Pin("1234").Append("drawer").ToArray());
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

        private static string[] Pin(string digits)
        {
            return digits.Select(digit => "tap digit" + digit).ToArray();
        }
    }
}
