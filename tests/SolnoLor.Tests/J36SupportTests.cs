using System.IO;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J36 help and support through the apps as they start, against stubs/Server: the help screen lists
    /// the server's FAQ categories and questions, and a question opens its answer.
    /// </summary>
    public class J36SupportTests
    {
        /// <summary>Client: the drawer's "Support faq" shows the categories with their questions; a question shows its answer.</summary>
        [Fact]
        public void ClientFaqQuestionOpensItsAnswer()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                var faq = app.Do("drawer", "tap Support faq");
                Assert.Contains("TextView #category_title \"Sign-in and registration\"", faq);
                Assert.Contains("TextView \"How do I change my phone number?\"", faq);

                var answer = app.Do("tap How do I change my phone number?");
                Assert.Contains("text \"Open Profile, then Contacts.\"", answer);
            }
        }

        /// <summary>Business: the login screen's "Частые вопросы" shows the help screen signed out; a question shows its answer.</summary>
        [Fact]
        public void BusinessFaqQuestionOpensItsAnswer()
        {
            var data = Directory.CreateTempSubdirectory("solnolor-business-").FullName;
            try
            {
                using (StartSession.StartServer(out var url))
                using (var app = new StartSession("business", data, url))
                {
                    var faq = app.Do("item tutorial_pager 3", "tap FirstUsTut_LoginButton", "tap enviroment_settings_view", "tap Custom", "tap buttonSave", "tap faqTitle");
                    Assert.Contains("TextView #message_text \"Profile\"", faq);
                    Assert.Contains("TextView \"How do I change my phone number?\"", faq);

                    var answer = app.Do("tap How do I change my phone number?");
                    Assert.Contains("Open Profile, then Contacts.", answer);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }
    }
}
