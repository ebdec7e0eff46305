using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SolnoLor.Common;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J36 help and support through the apps as they start, against stubs/Server: the help screen lists
    /// the server's FAQ categories and questions, and a question opens its answer; the support contacts
    /// start a call and an e-mail; signed in, writing
    /// to support opens the support chat page, whose form sends a message with a picked file as a ticket; signed out, the message form (after its subject choice)
    /// refuses a malformed e-mail with the app's message and sends a well-formed one. A support ticket
    /// in the feed takes a comment with a picked picture and lists it; rating its answer stores the rating.
    /// </summary>
    public class J36SupportTests
    {
        /// <summary>Client: the drawer's "Support faq" shows the categories with their questions; a question shows its answer; writing to support opens the chat; the contacts call and write as intents.</summary>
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

                var call = app.Do("back", "tap Контакты поддержки", "tap 8 800 000-00-00");
                Assert.Contains("intent android.intent.action.DIAL tel:8 800 000-00-00", call);
                Assert.Contains("intent android.intent.action.SENDTO mailto:", app.Do("tap support@example.org"));
            }
        }

        /// <summary>Client, signed in: the chat page's form takes a message and a file (its file input opens the app's file choice, answered by a pick) and sends them; the new ticket shows in My events with its message and attachment.</summary>
        [Fact]
        public void ClientChatMessageWithAttachmentIsStoredAsTicket()
        {
            var folder = Directory.CreateTempSubdirectory("solnolor-support-").FullName;
            var receipt = Path.Combine(folder, "receipt.txt");
            File.WriteAllText(receipt, "Receipt 42");
            try
            {
                using (StartSession.StartServer(out var url))
                using (var app = StartSession.SignedIn("client", url))
                {
                    var choice = app.Do("drawer", "tap Support faq", "tap Написать в поддержку", "type message My receipt is missing", "tap attachment", "tap Файлы");
                    Assert.Contains("waiting for pick", choice);
                    Assert.Contains("field attachment file \"receipt.txt\"", app.Do("pick " + receipt));

                    var ticket = Regex.Match(app.Do("tap Отправить"), "Sent: (Support request No. \\d+)").Groups[1].Value;
                    Assert.NotEmpty(ticket);
                    var details = app.Do("back", "drawer", "tap My events", "tap " + ticket);
                    Assert.Contains("TextView #message \"My receipt is missing\"", details);
                    Assert.Contains("ImageView #imageThumb", details);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Business: the login screen's "Частые вопросы" shows the help screen signed out; a question shows its answer; the contacts call and write as intents; the message form refuses a malformed e-mail and sends a well-formed one.</summary>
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

                    var call = app.Do("back", "tap Контакты поддержки", "tap 8 800 000-00-00");
                    Assert.Contains("intent android.intent.action.DIAL tel:8 800 000-00-00", call);
                    Assert.Contains("extra.EMAIL=[support@example.org]", app.Do("tap support@example.org"));

                    var refused = app.Do("back", "tap Написать в поддержку", "tap " + StringResources.Support_Payments, "tap Close",
                        "type unauthorizedChatMessageTextInput Hello", "type unauthorizedMessageEmail abc", "type unauthorizedMessageFio Ivan", "tap btnActionBarButtonText");
                    Assert.Contains("Адрес электронной почты: неверный формат поля", refused);

                    var sent = app.Do("tap Close", "type unauthorizedMessageEmail ivan@example.org", "tap btnActionBarButtonText");
                    Assert.Contains(StringResources.SupportNewMessage_SentAlert, sent);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        /// <summary>Client: signed out, the login screen's "Все вопросы" leads to the message form, which refuses a malformed e-mail and sends a well-formed one.</summary>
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
                        "tap Написать в поддержку", "tap " + StringResources.Support_Payments, "tap Close", "type UnathorizedMessageText Hello",
                        "type unathorized_message_email abc", "type unathorized_message_fio Ivan", "tap button");
                    Assert.Contains("Адрес электронной почты: неверный формат поля", refused);

                    var sent = app.Do("tap Close", "type unathorized_message_email ivan@example.org", "tap button");
                    Assert.Contains(StringResources.SupportNewMessage_SentAlert, sent);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }
        /// <summary>Both apps: a support ticket in the events (the Client's "My events", the Business app's "Поддержка" feed) takes a comment with a picked picture and lists it; the answer of another ticket is rated.</summary>
        [Theory]
        [InlineData("client", "drawer;tap My events", "messageText", "fragment_support_feedback_recycler")]
        [InlineData("business", "menu Поддержка", "message_text", "stars_recycler")]
        public void TicketTakesACommentWithAPictureAndARating(string appName, string openFeed, string messageField, string stars)
        {
            var folder = Directory.CreateTempSubdirectory("solnolor-support-").FullName;
            var picture = Path.Combine(folder, "screenshot.png");
            var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 4, 0, 0, 0, 4, 8, 2, 0, 0, 0, 0, 0, 0, 0 };
            File.WriteAllBytes(picture, png.Concat(Enumerable.Repeat((byte)7, 256)).ToArray());
            try
            {
                using (StartSession.StartServer(out var url))
                using (var app = StartSession.SignedIn(appName, url))
                {
                    var ticket = app.Do(openFeed.Split(';').Append("tap Support request No. 702").ToArray());
                    Assert.Contains("\"How do I add a second car?\"", ticket);

                    Assert.Contains("waiting for pick", app.Do("tap Прикрепить файл"));
                    var comment = app.Do("pick " + picture, "type " + messageField + " Here is a screenshot", "tap Отправить");
                    Assert.Contains("\"Here is a screenshot\"", comment);
                    Assert.Contains("ProgressBar", comment);

                    var rated = app.Do("back", "tap Support request No. 701", "tap Оценить ответ", "item " + stars + " 4", "type Комментарий Thanks", "tap Отправить");
                    Assert.Contains("\"The bank confirmed the payment; the fine is now shown as paid.\"", rated);
                    Assert.Contains("TextView \"Thanks\"", rated);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
