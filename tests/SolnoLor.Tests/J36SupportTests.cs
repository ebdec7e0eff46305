using System.IO;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J36 help and support through the apps as they start, against stubs/Server: the help screen lists
    /// the server's FAQ categories and questions, and a question opens its answer; signed in, writing
    /// to support opens the support chat page; signed out, the message form refuses a malformed e-mail
    /// with the app's message.
    /// </summary>
    public class J36SupportTests
    {
        /// <summary>Client: the drawer's "Support faq" shows the categories with their questions; a question shows its answer; writing to support opens the chat.</summary>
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

                var chat = app.Do("back", "tap Написать в поддержку");
                Assert.Contains("mobile/pso?", chat);
                Assert.Contains("title=\"Support chat\"", chat);
            }
        }

        /// <summary>Business: the login screen's "Частые вопросы" shows the help screen signed out; a question shows its answer; the message form refuses a malformed e-mail.</summary>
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

                    var refused = app.Do("back", "tap Написать в поддержку", "tap Close", "type unauthorizedChatMessageTextInput Hello",
                        "type unauthorizedMessageEmail abc", "type unauthorizedMessageFio Ivan", "tap btnActionBarButtonText");
                    Assert.Contains("Адрес электронной почты: неверный формат поля", refused);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        /// <summary>Client: signed out, the login screen's "Все вопросы" leads to the message form, which refuses a malformed e-mail.</summary>
        [Fact]
        public void ClientSignedOutMessageRefusesMalformedEmail()
        {
            var data = Directory.CreateTempSubdirectory("solnolor-client-").FullName;
            try
            {
                using (StartSession.StartServer(out var url))
                using (var app = new StartSession("client", data, url))
                {
                    var refused = app.Do("item view_pager 4", "tap choose_server_button", "tap Custom", "tap btn_save", "tap allFaq",
                        "tap Написать в поддержку", "tap Close", "type UnathorizedMessageText Hello", "type unathorized_message_email abc",
                        "type unathorized_message_fio Ivan", "tap button");
                    Assert.Contains("Адрес электронной почты: неверный формат поля", refused);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }
    }
}
