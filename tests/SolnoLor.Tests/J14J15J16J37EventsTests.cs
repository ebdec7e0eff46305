/*
 * Drives the client and business apps against a local server through a signed-in session, opening
 * feed events and checking the text of each resulting screen. Every test starts its own server and
 * session in nested using blocks, so the session is disposed before the server when the test ends.
 * session.Do runs a sequence of commands (tap, type, back, menu, item, drawer) and returns the
 * text of the screen it ends on, which the assertions search; Send is used where nothing on the
 * screen is checked. Two tests reach into the server's services: a logger provider captures the
 * SMS code, and the server's Store shows the survey answers it received.
 */
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SolnoLor.Common;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The events of the feed (stubs/Server/data/feeds.json) opened from the apps' feed screens:
    /// an application (J14; an election application withdrawn with an SMS code), an appointment
    /// (J15), an official letter and the delivery settings (J16) and the survey on an appointment
    /// (J37; an application offers it too), whose answers the server keeps.
    /// </summary>
    public class J14J15J16J37EventsTests
    {
        /// <summary>
        /// One session covers the application with fees, then application 5001 with its file, its
        /// address and its messages, so each step starts from the screen the previous step left.
        /// </summary>
        [Fact]
        public void J14ApplicationShowsItsStatusOpensItsFileAndKeepsASentMessage()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                // An application with fees lists them: the unpaid state fee from its bill, the paid one
                // from its payment.
                var fees = session.Do("tap gotoFeed", "tap Application No. 3 accepted");
                Assert.Contains("RecyclerView #orderPaymentListRecycler items=2", fees);
                Assert.Contains("TextView #amount \"1500 руб.\"", fees);
                Assert.Contains("TextView #payment_description \"" + StringResources.NotPaid + "\"", fees);
                Assert.Contains("TextView #payment_description \"" + StringResources.Paid + "\"", fees);

                // back returns to the feed from the fees screen before the second application is
                // opened; without it the tap would look for that label on the wrong screen.
                var order = session.Do("back", "tap Application No. 5001: in progress");
                Assert.Contains("\"Foreign passport issue\"", order);
                Assert.Contains("\"In progress\"", order);
                Assert.Contains("Come with your passport on 20 January.", order);
                Assert.Contains("\"receipt.pdf\"", order);
                // The trailing newline makes the match end right after the label, so a button
                // dumped with a state such as gone or disabled after its text would not pass.
                Assert.Contains("Button \"" + StringResources.RateQuality + "\"\n", order);

                // Tapping the attachment leaves the app with a VIEW intent rather than showing the
                // file in the screen dump.
                Assert.Contains("intent android.intent.action.VIEW", session.Do("tap receipt.pdf"));

                // The invitation's address is looked up on the map; with no internet the geocoder is
                // out of reach and the app says so.
                Assert.Contains("TextView \"" + StringResources.AdressGeocodeFailed + "\"", session.Do("tap Moscow, Tverskaya st. 7"));
                // The failure dialog has to be closed before the messages tab can be tapped.
                session.Send("tap " + StringResources.Close);

                // The message is typed and sent, then back and a second tap on the tab load the
                // list again, so the asserts see what was kept rather than what was just typed;
                // the message already on the server must still be there beside it.
                var messages = session.Do("tap Сообщения", "type Сообщение Where do I bring the photos?", "tap Отправить", "back", "tap Сообщения");
                Assert.Contains("\"Please bring two photos.\"", messages);
                Assert.Contains("\"Where do I bring the photos?\"", messages);
            }
        }

        /// <summary>
        /// Withdrawal needs the code the server sends by SMS, which the test takes from what the
        /// server logs.
        /// </summary>
        [Fact]
        public void J14ElectionApplicationIsWithdrawnWithTheSmsCode()
        {
            var sms = new SmsCodes();
            using (var server = StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                // The provider is added before Accept requests the code, so the log entry carrying
                // it reaches the provider; sms.Last later holds that code.
                server.Services.GetRequiredService<ILoggerFactory>().AddProvider(sms);
                session.Do("tap gotoFeed", "tap Application No. 5003: voting at the place of stay", "tap " + StringResources.OrdersDetails_CancelOrderElection);
                Assert.Contains("\"A code was sent to +7(900)0000001\"", session.Do("tap " + StringResources.Accept));

                // A wrong code costs an attempt: the message reports how many remain, and code
                // entry stays open for the next try.
                var wrong = session.Do("type veryfy 000000", "tap proceed_button");
                Assert.Contains("\"Неверный код, у вас осталось 2 попытки\"", wrong);

                // The real code completes the withdrawal: the status becomes Cancelled and the
                // withdraw button is dumped as gone.
                var cancelled = session.Do("type veryfy " + sms.Last, "tap proceed_button");
                Assert.Contains("\"Cancelled\"", cancelled);
                Assert.Contains("\"" + StringResources.OrdersDetails_CancelOrderElection + "\" gone", cancelled);
            }
        }

        /// <summary>
        /// The business app shows the same application 5001 and keeps a sent message the same way
        /// the client app does.
        /// </summary>
        [Fact]
        public void J14ApplicationShowsItsStatusAndKeepsASentMessageInTheBusinessApp()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("business", url))
            {
                var order = session.Do("tap gotoFeed", "tap Application No. 5001: in progress");
                Assert.Contains("\"In progress\"", order);
                Assert.Contains("Come with your passport on 20 January.", order);
                Assert.Contains("\"receipt.pdf\"", order);

                var messages = session.Do("tap Сообщения", "type Сообщение Where do I bring the photos?", "tap Отправить", "back", "tap Сообщения");
                Assert.Contains("\"Please bring two photos.\"", messages);
                Assert.Contains("\"Where do I bring the photos?\"", messages);
            }
        }

        /// <summary>
        /// The theory runs the same steps once for each app named by InlineData.
        /// </summary>
        [Theory]
        [InlineData("client")]
        [InlineData("business")]
        public void J14ThirdPartyRequestIsRejected(string app)
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn(app, url))
            {
                var request = session.Do("tap gotoFeed", "tap Request from LLC Romashka");
                Assert.Contains("LLC Romashka asks for access to your vehicle data.", request);

                // Reject first shows a confirmation naming the requester; the rejection only takes
                // effect once Save is chosen from the menu.
                Assert.Contains("Do not send my applications to LLC Romashka", session.Do("tap Отклонить"));
                var rejected = session.Do("menu " + StringResources.Save);
                Assert.Contains("\"Rejected by the applicant\"", rejected);
                Assert.Contains("Button \"Отклонить\" gone", rejected);
            }
        }

        [Theory]
        [InlineData("client")]
        [InlineData("business")]
        public void J15AppointmentGoesToTheCalendarAndIsCancelled(string app)
        {
            // SignedInOnline rather than SignedIn, so the geocoder can be reached and the address
            // opens a map marker instead of the failure message seen in the first test.
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedInOnline(app, url))
            {
                var appointment = session.Do("tap gotoFeed", "tap Appointment on 20 January, 10:30");
                Assert.Contains("\"20.01.2027, 10:30\"", appointment);
                Assert.Contains("\"Moscow, Tverskaya st. 7\"", appointment);

                // The address opens the map with the place the geocoder found for it.
                var map = session.Do("tap Moscow, Tverskaya st. 7");
                Assert.Contains("MapView markers=1", map);
                Assert.Contains("marker \"\" 55.7579,37.6115", map);
                // back returns to the appointment before its history is opened.
                session.Send("back");

                // Its history: the booking's states with their comments.
                Assert.Contains("\"Booking requested\"", session.Do("tap История записи"));
                session.Send("back");

                // Adding to the calendar hands an INSERT intent carrying the service title to the
                // calendar app.
                var calendar = session.Do("tap Добавить в календарь");
                Assert.Contains("intent android.intent.action.INSERT", calendar);
                Assert.Contains("title=Foreign passport issue", calendar);
                // Back from the calendar, the screen says the event was added.
                Assert.Contains(StringResources.AppointmentDetails_CalendAddSuccess, session.Do("back"));
                // Ok dismisses the success notice so the cancel button can be tapped.
                session.Do("tap Ok");

                Assert.Contains(StringResources.AppointmentDetails_CancelQuestion, session.Do("tap Отменить запись"));
                // Cancelling asks first; Yes confirms, and the appointment's status becomes
                // CanceledByUser.
                Assert.Contains("\"CanceledByUser\"", session.Do("tap " + StringResources.Yes));
            }
        }

        [Fact]
        public void J16LetterShowsItsTextOpensItsAttachmentAndItsSignature()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                var letter = session.Do("tap gotoFeed", "tap Letter: traffic fine decision");
                Assert.Contains("\"Decision on a traffic fine\"", letter);
                Assert.Contains("Decision No. 18810177000000000001 on a fine of 500 rub.", letter);

                // Only the intent prefix is matched, so any action the attachment opens with
                // passes.
                Assert.Contains("intent android.intent.action", session.Do("tap decision.pdf"));

                // A fine letter: its bill (500 rub.) can be paid, and its fine shows in detail.
                Assert.Contains("Button \"Оплатить\"", letter);
                Assert.Contains("\"500 ₽\"", letter);
                var fine = session.Do("tap Подробнее о штрафе");
                Assert.Contains("\"Article 12.9 part 2\"", fine);
                Assert.Contains("\"A000AA77\"", fine);

                // back leaves the fine details for the letter, from which the signature is opened.
                var signature = session.Do("back", "tap Подпись");
                Assert.Contains("\"The signature is valid\"", signature);
                Assert.Contains("\"Traffic police of Moscow, Traffic police\"", signature);

                // Pay opens the fine's bill.
                Assert.Contains("TextView \"Traffic police fine\"", session.Do("back", "tap Оплатить"));
            }
        }

        [Fact]
        public void J16DeliverySettingsShowTheAgreementAndKeepItsChange()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                // The settings are reached from the drawer through the profile screen, and the
                // delivery toggle starts unchecked.
                var settings = session.Do("drawer", "tap nameUserLayout", "tap Online settings");
                Assert.Contains("ToggleButton #mailSettingsOnlineDeliveryButton unchecked", settings);
                Assert.Contains("\"Moscow, Moscow, Tverskaya st., д. 7\"", settings);

                // In the client app the tap alone changes the setting; no save step follows before
                // the screen is left.
                session.Do("tap mailSettingsOnlineDeliveryButton");
                // Leaving and reopening the screen loads the setting again, so checked here means
                // the change was kept and not only drawn.
                var again = session.Do("back", "tap Online settings");
                Assert.Contains("ToggleButton #mailSettingsOnlineDeliveryButton checked", again);
            }
        }

        [Fact]
        public void J16FineLetterShowsItsBillAndTheFineInTheBusinessApp()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("business", url))
            {
                var letter = session.Do("tap gotoFeed", "tap Letter: traffic fine decision");
                Assert.Contains("\"Decision on a traffic fine\"", letter);
                Assert.Contains("Decision No. 18810177000000000001 on a fine of 500 rub.", letter);
                Assert.Contains("\"decision.pdf\"", letter);
                // The newline and indent in the pattern require the Pay button to come on the line
                // right after the amount in the dump.
                Assert.Contains("\"500 ₽\"\n      Button \"Оплатить\"", letter);
                Assert.Contains("#mapaddress \"Moscow, Tverskaya st., 12\"", letter);

                // Pay leads to the payment method screen for the fine's bill.
                var bill = session.Do("tap Оплатить");
                Assert.Contains("#toolbar_title \"" + StringResources.PaymentMethod + "\"", bill);
                Assert.Contains("TextView \"Traffic police fine\"", bill);

                // An attachment opens in another app by its type.
                var opened = session.Do("back", "tap decision.pdf");
                Assert.Contains("intent android.intent.action.VIEW content://solnolor.business.droid.fileProvider/", opened);
                Assert.Contains("/decision.pdf type=application/pdf", opened);

                // Back from that app (the app was paused), the burger opens the drawer's menu.
                Assert.Contains("#menuItemRegular_sectionText \"My events\"", session.Do("back", "back", "tap ivBurger"));
            }
        }

        [Fact]
        public void J16DeliverySettingsChangeIsSavedInTheBusinessApp()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("business", url))
            {
                // The business app reaches the setting through the drawer's first item and its
                // notifications screen.
                var settings = session.Do("tap ivBurger", "item recyclerView 0", "tap Уведомления", "tap Онлайн-доставка писем");
                Assert.Contains("#switch_online_delivery \"Онлайн-доставка писем\" unchecked", settings);
                Assert.Contains("\"Moscow, Arbat st., 5\"", settings);

                // Flipping the switch enables the Update menu item: the dump ends on its line with
                // no disabled state.
                Assert.EndsWith("#menu_save \"Обновить\"", session.Do("tap switch_online_delivery"));
                // Save, leave and reopen: the switch is checked from the loaded state, and Update
                // is disabled again because nothing is left unsaved.
                var saved = session.Do("tap menu_save", "back", "tap Онлайн-доставка писем");
                Assert.Contains("#switch_online_delivery \"Онлайн-доставка писем\" checked", saved);
                Assert.EndsWith("#menu_save \"Обновить\" disabled", saved);
            }
        }

        [Theory]
        [InlineData("client")]
        [InlineData("business")]
        public void J37SurveyNeedsTheRequiredAnswerAndThanksForAFullOne(string app)
        {
            using (var server = StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn(app, url))
            {
                // The survey is opened from the appointment's rate button.
                var survey = session.Do("tap gotoFeed", "tap Appointment on 20 January, 10:30", "tap Оценить");
                Assert.Contains("\"How do you rate the service?\"", survey);

                // Each question shows in its type's card: the text question takes a comment, the
                // rating question stars.
                Assert.Contains("EditText #comment hint=\"" + StringResources.SupportFeedback_YourComment + "\"", survey);
                Assert.Contains("RatingBar #survey_rating rating=0 of 5", survey);
                Assert.Contains("\"Shorter queues please\"", session.Do("type comment Shorter queues please"));
                // item survey_rating 4 sets four of the five stars.
                Assert.Contains("RatingBar #survey_rating rating=4 of 5", session.Do("item survey_rating 4"));

                // Only the optional question answered: the server refuses, the app shows its message.
                Assert.Contains(StringResources.SurveyView_SendError, session.Do("tap No", "tap Отправить"));

                // Close dismisses the error, Good answers the required question, and the resend
                // succeeds: the thank-you text replaces the survey question.
                var thanks = session.Do("tap Close", "tap Good", "tap Отправить");
                Assert.Contains("\"" + StringResources.Splash_SurveyText + "\"", thanks);
                Assert.DoesNotContain("\"How do you rate the service?\"", thanks);

                // The server received the comment and the fourth star.
                var answers = server.Services.GetRequiredService<SolnoLor.Server.Store>().Table("quiz")["answers"].ToJsonString();
                // The answers are read from the server's quiz table after the app sent them; the
                // comment is stored as free text with its question and answer ids, the star as an
                // answer id alone.
                Assert.Contains("{\"questionId\":\"13\",\"answerId\":\"131\",\"answer\":\"Shorter queues please\"}", answers);
                Assert.Contains("{\"questionId\":\"14\",\"answerId\":\"144\"}", answers);
            }
        }
    }
}
