using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The profile jobs of the Client app through the app as it starts, against stubs/Server: the
    /// drawer header opens the profile, and from there personal data and verification (J20), saved
    /// cards (J26) and consents (J28).
    /// </summary>
    public class J20J28ProfileTests
    {
        static string OpenProfile(StartSession app)
        {
            return app.Do("drawer", "tap nameUserLayout");
        }

        /// <summary>J20: the profile shows the person's data; the passport screen refuses an empty issuer with the app's message.</summary>
        [Fact]
        public void ProfileShowsPersonalDataAndPassportCheckRefusesEmptyIssuer()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                var profile = OpenProfile(app);
                Assert.Contains("TextView \"Ivanov Ivan Ivanovich\"", profile);
                Assert.Contains("#profileMobileTextView \"+7(900)0000001\"", profile);
                Assert.Contains("TextView \"000-000-001 00\"", profile);

                var passport = app.Do("tap Additional data string doc");
                Assert.Contains("#profile_document_number__edit_text \"000001\" disabled", passport);
                var message = app.Do("tap RegistrationNextButton", "type profile_issue_by_edit_text ", "tap RegistrationNextButton");
                Assert.Contains("dialog", message);
                Assert.Contains("поле обязательно для заполнения", message);
            }
        }

        /// <summary>J26: the saved bank cards of the store, other payment instruments left out.</summary>
        [Fact]
        public void CardsListsTheSavedBankCards()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                OpenProfile(app);
                var cards = app.Do("tap Bank cards");
                Assert.Contains("ListView #creditcards_list items=2", cards);
                Assert.Contains("\"**** **** **** 1234\"", cards);
                Assert.Contains("\"**** **** **** 5678\"", cards);
            }
        }

        /// <summary>J28: a denied request moves to the archive, whose item opens its details; revoking an active one archives it too.</summary>
        [Fact]
        public void ConsentDeniedMovesToTheArchive()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                OpenProfile(app);
                var consents = app.Do("tap Consent processing personal data");
                Assert.Contains("\"Согласие на обработку данных для страховой компании\"", consents);
                Assert.Contains("\"Согласие на обработку данных для банка\"", consents);

                Assert.Contains("Button \"Закрыть\"", app.Do("tap Отказать"));
                app.Do("tap Закрыть");
                var archive = app.Do("tap Архив");
                Assert.Contains("\"Согласие на обработку данных для страховой компании\"", archive);
                Assert.Contains("\"Согласие на обработку данных для клиники\"", archive);

                var details = app.Do("tap Согласие на обработку данных для клиники");
                Assert.Contains("\"ООО Клиника\"", details);

                app.Do("back", "back");
                app.Do("tap Согласие на обработку данных для банка", "tap Отозвать");
                app.Do("back");
                Assert.Contains("\"Согласие на обработку данных для банка\"", app.Do("tap Архив"));
            }
        }
    }
}
