using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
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

        /// <summary>Signs in Kuznetsova, who has a lite profile, through the recovery page, and opens the profile.</summary>
        static void SignInWithLiteProfile(StartSession app, string url)
        {
            var pin = "1234".Select(d => "tap digit" + d);
            var steps = new[] { "item view_pager 4", "tap choose_server_button", "tap Custom", "tap btn_save", "tap forgot_password_button", "open " + url + "recovery/?login=kuznetsova" };
            app.Do(steps.Concat(pin).Concat(pin).ToArray());
            OpenProfile(app);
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
                Assert.Contains("#profile_document_number__edit_text \"00 00 000001\" disabled", passport);
                var message = app.Do("tap RegistrationNextButton", "type profile_issue_by_edit_text ", "tap RegistrationNextButton");
                Assert.Contains("dialog", message);
                Assert.Contains("поле обязательно для заполнения", message);
            }
        }

        /// <summary>
        /// J20: a person with a lite profile (signed in through the recovery page) sends personal data,
        /// passport and SNILS for verification; a malformed passport number and SNILS get the app's
        /// messages, another person's SNILS the server's refusal; the profile then reports the running
        /// verification, whose screen opens from the passport.
        /// </summary>
        [Fact]
        public void VerificationSendsPassportAndSnilsAndTheProfileReportsIt()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.Fresh("client", url))
            {
                SignInWithLiteProfile(app, url);
                Assert.Contains("#profile_lastname \"Kuznetsova\"", app.Do("tap Kuznetsova Anna Sergeevna"));

                var passport = app.Do("tap RegistrationNextButton", "type profile_document_number__edit_text 45 10 12", "tap RegistrationNextButton");
                Assert.Contains("Номер паспорта: неверный формат поля", passport);
                var snils = app.Do("tap Close", "type profile_document_number__edit_text 45 10 123456", "tap profile_passport_issue_date_text_view", "tap OK",
                    "type profile_issue_by_edit_text ОВД города Тулы", "type profile_department_code_edit_text 710-001", "tap RegistrationNextButton",
                    "type profile_etSnils 123", "tap RegistrationNextButton");
                Assert.Contains("Snils: неверный формат поля", snils);
                Assert.Contains("\"Этот СНИЛС уже зарегистрирован в другой учётной записи\"", app.Do("tap Close", "type profile_etSnils 000-000-001 00", "tap RegistrationNextButton"));

                Assert.Contains("#toolbar_title \"Verification data\"", app.Do("type profile_etSnils 112-233-445 95", "tap RegistrationNextButton"));
                Assert.Contains("#infoBlockHeader \"Verification in progress header\"", app.Do("tap Закрыть"));
                Assert.Contains("TextView \"Passport check\"", app.Do("tap Additional data string doc"));
            }
        }

        /// <summary>
        /// J21: typing in the living address editor brings the server's suggestions; the chosen one is
        /// normalized into its parts and, without a flat, saved to the store with its house; an address
        /// entered by hand gets the dictionary's standard form of the typed house offered.
        /// </summary>
        [Fact]
        public void AddressSuggestionIsChosenAndSaved()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                OpenProfile(app);
                app.Do("tap Addresses", "tap 125009, Москва, ул. Тверская, д. 1, 10", "type searchAddressEditText Казань Баумана");
                // The editor asks the server a second after the last key.
                var suggestions = app.WaitFor("\"г Казань, ул Баумана, д 19\"", 10, 300);
                Assert.Contains("TextView #headerTv \"г Казань, ул Баумана, д 7\"", suggestions);
                Assert.DoesNotContain("Тверская", suggestions.Substring(suggestions.IndexOf("recyclerSuggest", StringComparison.Ordinal)));

                // The chosen text starts one more search a second later; it is let finish before saving.
                app.Do("item recyclerSuggest 1");
                System.Threading.Thread.Sleep(1500);
                var chosen = app.Send("screen");
                Assert.Contains("#searchZipEditText \"420111\"", chosen);
                Assert.Contains("SwitchCompat #noFlatSwitch \"Нет квартиры\" unchecked", chosen);
                var contacts = app.Do("tap noFlatSwitch", "tap editProfileInputDone");
                Assert.Contains("TextView \"420111, Казань г, ул Баумана, д. 7\"", contacts);

                app.Do("back");
                Assert.Contains("TextView \"420111, Казань г, ул Баумана, д. 7\"", app.Do("tap Addresses"));

                // Entered by hand, the address is checked against the dictionary on leaving, which offers its standard form.
                Assert.Contains("#searchAddressEditText \"420111, Казань г, ул Баумана, д. 7\"", app.Do("tap 420111, Казань г, ул Баумана, д. 7"));
                app.Do("type searchAddressEditText Баумана 7");
                var typed = app.WaitFor("\"Ввести адрес вручную\"", 10, 300);
                Assert.Contains("#manual_street_edit \"ул Баумана\"", app.Do("tap Ввести адрес вручную"));
                var confirm = app.Do("type manual_house_edit 19", "back");
                Assert.Contains("TextView \"420111, Казань г, ул Баумана, д. 19\"\n      TextView \"Возможно, вы имели в виду:\"\n      TextView \"г Казань, ул Баумана, д 19\"", confirm);
                Assert.Contains("#searchAddressEditText \"г Казань, ул Баумана, д 19\"", app.Do("tap Да, сохранить этот адрес"));

                // Once the standard form is taken, a house typed by hand replaces its house in the search.
                System.Threading.Thread.Sleep(2500);
                Assert.Contains("#manual_house_edit \"19\"", app.Do("tap Ввести адрес вручную"));
                Assert.Contains("TextView \"420111, Казань г, ул Баумана, д. 7\"\n      TextView \"Возможно, вы имели в виду:\"\n      TextView \"г Казань, ул Баумана, д 7\"", app.Do("type manual_house_edit 7", "back"));
            }
        }

        /// <summary>J26: the saved bank cards of the store, other payment instruments left out; a card swiped aside and confirmed leaves the store.</summary>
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

                // A card swiped aside asks before it is deleted; the store then holds the other one.
                Assert.Contains("Delete card 427600******1234?", app.Do("swipe \"**** **** **** 1234\" left"));
                var after = app.Do("tap Yes", "back", "tap Bank cards");
                Assert.Contains("ListView #creditcards_list items=1", after);
                Assert.DoesNotContain("1234\"", after);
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
        /// <summary>J24: the store's children; a child's card shows its data, an empty name gets the app's message, deleting the child removes it from the list, and a renamed child and an added one are stored.</summary>
        [Fact]
        public void ChildOpensAndDeletedChildLeavesTheList()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                OpenProfile(app);
                var kids = app.Do("tap Profile children");
                Assert.Contains("TextView \"Мария\"", kids);
                Assert.Contains("TextView \"Пётр\"", kids);

                var child = app.Do("tap Мария");
                Assert.Contains("#lastNameEdit \"Иванова\"", child);
                Assert.Contains("#series_latin_edit_text \"I\"", child);
                Assert.Contains("#birth_date_edit \"20.04.2012\"", child);
                Assert.Contains("Имя: поле обязательно для заполнения", app.Do("type firstNameEdit ", "tap ab_button"));
                app.Do("tap Close");

                var after = app.Do("tap Удалить", "tap Delete");
                Assert.Contains("TextView \"Пётр\"", after);
                Assert.DoesNotContain("Мария", after);

                // The date pickers give today.
                app.Do("tap Пётр", "type firstNameEdit Павел", "tap ab_button", "tap action_addchild_text", "type lastNameEdit Иванов",
                    "type firstNameEdit Олег", "tap birth_date_edit", "tap OK", "type series_latin_edit_text IV", "type bc_cyr_series АБ",
                    "type bc_number 7654321", "tap issue_date_edit", "tap OK", "type issued_by_et ЗАГС Казани", "tap ab_button", "back");
                kids = app.Do("tap Profile children");
                Assert.Contains("TextView \"Павел\"", kids);
                Assert.Contains("TextView \"Олег\"\n        TextView \"IV-АБ 7654321, ", kids);
            }
        }
        /// <summary>
        /// J23: the store's vehicles; the number info opens; a new vehicle with a malformed number gets the app's
        /// message, then is added with its number and certificate, another is edited and one is deleted (saved when
        /// the screen is left); a new start shows the store's list.
        /// </summary>
        [Fact]
        public void VehiclesAreAddedEditedAndDeleted()
        {
            using (StartSession.StartServer(out var url))
            {
                using (var app = StartSession.SignedIn("client", url))
                {
                    OpenProfile(app);
                    var vehicles = app.Do("tap Private data transport vehicles");
                    Assert.Contains("#vehicleRegNumberEditText \"А123ВС77\"", vehicles);
                    Assert.Contains("#vehicleRegNumberEditText \"В456ОР99\"", vehicles);

                    Assert.Contains("#text_link", app.Do("tap tipCard"));
                    app.Do("back");

                    // The new card is the third row; a number that fits no plate pattern is refused.
                    app.Do("tap addCarLayout", "type vehicleNameEditText[2] Ford Focus", "type vehicleRegNumberEditText[2] 12", "type vehicleStsEditText[2] 77АВ123456");
                    Assert.Contains("Госномер: неверный формат поля", app.Do("tap addCarLayout"));
                    app.Do("tap Close", "type vehicleRegNumberEditText[2] Е777КХ77", "type vehicleNameEditText Lada Granta", "back");

                    Assert.Contains("Delete vehicle В456ОР99?", app.Do("tap Private data transport vehicles", "tap deleteHehicleImage[1]"));
                    app.Do("tap Yes", "back");
                }
                using (var app = StartSession.SignedIn("client", url))
                {
                    OpenProfile(app);
                    var after = app.Do("tap Private data transport vehicles");
                    Assert.Contains("#vehicleNameEditText \"Lada Granta\"\n            MaskedEditText #vehicleRegNumberEditText \"А123ВС77\"", after);
                    Assert.Contains("#vehicleNameEditText \"Ford Focus\"\n            MaskedEditText #vehicleRegNumberEditText \"Е777КХ77\"\n            MaskedEditText #vehicleStsEditText \"77АВ123456\"", after);
                    Assert.DoesNotContain("В456ОР99", after);
                }
            }
        }
        /// <summary>J22: the store's documents on the profile and in their screens; a deleted military ID shows as not filled.</summary>
        [Fact]
        public void DocumentsShowAndDeletedMilitaryIdIsNotFilled()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                var profile = OpenProfile(app);
                Assert.Contains("TextView \"75 1234567, до 10.03.2025\"", profile);

                Assert.Contains("#doc_series_number \"75 1234567\"", app.Do("tap Multi pass"));
                app.Do("back");

                Assert.Contains("#profile_document_number__edit_text \"1234567\"", app.Do("tap Military ID"));
                Assert.Contains("Confirm delete military id", app.Do("tap Удалить"));
                var after = app.Do("tap Delete");
                Assert.Contains("TextView \"Military ID\"\n", after);
                Assert.DoesNotContain("АБ 1234567", after);
            }
        }
        /// <summary>J22: a malformed driving licence number gets the app's message, a right one is stored; the medical policy is edited, a birth certificate without its issuer gets the app's message, then is added and deleted; a malformed INN gets the app's message, a right one is stored.</summary>
        [Fact]
        public void MedicalPolicyBirthCertificateAndInnAreEdited()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                Assert.Contains("TextView \"7700123456789012, до 31.12.2030\"", OpenProfile(app));
                Assert.Contains("#doc_series_number \"77 01 123456\"", app.Do("tap Driving license number"));
                Assert.Contains("Number series error", app.Do("type doc_series_number 12", "tap custom_text_view"));
                Assert.Contains("TextView \"7702 654321, Given n 20.04.2012\"", app.Do("tap Close", "type doc_series_number 7702 654321", "tap custom_text_view", "back"));

                Assert.Contains("#medicalInsuranceNumber \"7700123456789012\"", app.Do("tap Medical insurance"));
                Assert.Contains("TextView \"7700999, до 31.12.2030\"", app.Do("type medicalInsuranceNumber 7700999", "tap saveInfoButton"));

                app.Do("tap Birth certificate", "type bc_number 1234567");
                Assert.Contains("Кем выдано: поле обязательно для заполнения", app.Do("tap menuSave"));
                Assert.Contains("#toolbar_title \"Profile\"", app.Do("tap Close", "type issued_by_et ЗАГС Москвы", "tap menuSave"));
                Assert.Contains("#issued_by_et \"ЗАГС Москвы\"", app.Do("tap Birth certificate"));
                Assert.Contains("Confirm delete birth certificate", app.Do("tap Удалить"));
                app.Do("tap Delete");
                Assert.Contains("Button \"Удалить\" gone", app.Do("tap Birth certificate"));
                app.Do("back");

                Assert.Contains("ИНН: поле заполнено неверно", app.Do("tap Private data inn", "type inn_edit_text 1234", "tap title_text_view"));
                Assert.Contains("TextView \"771234567890\"", app.Do("tap Close", "type inn_edit_text 771234567890", "tap title_text_view"));
            }
        }
        /// <summary>
        /// J27: a messenger channel is added with a code: the code screen shows it, the messenger's bot (played
        /// here) refuses a wrong code and takes the right one, and the app, back from the messenger, finds the
        /// channel active.
        /// </summary>
        [Fact]
        public void MessengerChannelIsAddedWithItsCode()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            using (var messenger = new System.Net.Http.HttpClient())
            {
                OpenProfile(app);
                Assert.Contains("TextView \"Odnoklassniki\"\n          TextView \"Deleted\"", app.Do("tap Мессенджеры"));
                var screen = app.Do("item fragment_social_list_recycler_view 2");
                var code = System.Text.RegularExpressions.Regex.Match(screen, "#fragment_validate_social_code_text_view \"(\\d+)\"").Groups[1].Value;
                Assert.Equal(6, code.Length);
                Assert.Contains("Код скопирован", app.Do("tap Скопировать код"));
                Assert.Contains("intent android.intent.action.VIEW " + url + "social/ok", app.Do("tap Готово", "tap fragment_validate_social_short_url"));

                Assert.Equal(System.Net.HttpStatusCode.BadRequest, messenger.PostAsync(url + "social/ok?code=000000", null).Result.StatusCode);
                Assert.True(messenger.PostAsync(url + "social/ok?code=" + code, null).Result.IsSuccessStatusCode);

                // Back in the app, its check finds the channel active and leaves the code screen.
                app.Do("drawer");
                var list = app.WaitFor("TextView \"Odnoklassniki\"\n          TextView \"Active\"", 10);
                Assert.Contains("TextView \"Odnoklassniki\"\n          TextView \"Active\"", list);
            }
        }
        /// <summary>J25 in the Business app (the profile shows the person's INN, J22): a picture picked from the profile's avatar is saved on the server (the avatar then opens in the editor at once); deleting it brings back the choice of a picture.</summary>
        [Fact]
        public void BusinessAvatarPickedIsSavedAndDeleted()
        {
            var picture = Path.Combine(Directory.CreateTempSubdirectory("solnolor-avatar-").FullName, "avatar.png");
            var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 64, 0, 0, 0, 64, 8, 2, 0, 0, 0, 0, 0, 0, 0 };
            File.WriteAllBytes(picture, png.Concat(Enumerable.Repeat((byte)7, 4096)).ToArray());
            try
            {
                using (StartSession.StartServer(out var url))
                using (var app = StartSession.SignedIn("business", url))
                {
                    Assert.Contains("#profile_information_banner gone\n      TextView \"770000000001\"", app.Do("tap ivBurger", "item recyclerView 0"));
                    Assert.Contains("TextView \"Choose from gallery\"", app.Do("tap profile_personaldata_avatar"));
                    app.Do("tap Choose from gallery", "pick " + picture);
                    var editor = app.WaitFor("#saveMenuItem", 10);
                    Assert.Contains("ScaleImageView #cover_photo_image", editor);

                    Assert.Contains("#toolbar_title \"Profile\"", app.Do("tap saveMenuItem"));
                    Assert.Contains("ScaleImageView #cover_photo_image", app.Do("tap profile_personaldata_avatar"));
                    app.Do("tap Удалить");
                    Assert.Contains("TextView \"Choose from gallery\"", app.Do("tap profile_personaldata_avatar"));
                }
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(picture), true);
            }
        }

        /// <summary>J27 in the Business app: the server's notification plan, the organisation's e-mail (which opens its editing) and the quiet period; a switched e-mail channel is stored when leaving and shows so on reopening.</summary>
        [Fact]
        public void BusinessNotificationSwitchIsStoredAndEmailOpensItsEditing()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("business", url))
            {
                app.Do("tap ivBurger", "item recyclerView 0");
                var options = app.Do("tap Уведомления");
                Assert.Contains("TextView \"Заявления организации\"\n      SwitchCompat \"SMS\" unchecked\n      SwitchCompat \"E-mail\" checked", options);
                Assert.Contains("TextView \"Задолженности организации\"", options);
                Assert.Contains("#pf_po \"c 08:00\"", options);

                Assert.Contains("#emailTextEt \"office@romashka.example\"", app.Do("tap office@romashka.example"));
                app.Do("back");

                Assert.Contains("SwitchCompat \"E-mail\" unchecked\n      SwitchCompat \"Push\" checked\n      TextView \"Задолженности", app.Do("tap E-mail"));
                Assert.Contains("#toolbar_title \"Profile\"", app.Do("back"));
                Assert.Contains("TextView \"Заявления организации\"\n      SwitchCompat \"SMS\" unchecked\n      SwitchCompat \"E-mail\" unchecked", app.Do("tap Уведомления"));
            }
        }
        /// <summary>J21: the store's registration and living addresses; the deleted living address is gone when the screen opens again.</summary>
        [Fact]
        public void LivingAddressDeletedLeavesTheStore()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                OpenProfile(app);
                var addresses = app.Do("tap Addresses");
                Assert.Contains("\"125009, Москва, ул. Тверская, д. 1, 10\"", addresses);

                Assert.Contains("Living address delete", app.Do("tap Удалить адрес проживания"));
                app.Do("tap Delete", "back");
                var after = app.Do("tap Addresses");
                Assert.DoesNotContain("125009", after);
                Assert.Contains("#addresses_is_same_switch \"Совпадает с адресом проживания\" checked", after);
            }
        }
        /// <summary>J27: the server's notification settings and quiet period; a switched-off e-mail channel is stored (a new start shows it off); a messenger channel is disconnected, and a new link's waiting code is cancelled.</summary>
        [Fact]
        public void NotificationSwitchIsStoredAndChannelDisconnects()
        {
            using (StartSession.StartServer(out var url))
            {
                using (var app = StartSession.SignedIn("client", url))
                {
                    OpenProfile(app);
                    var options = app.Do("tap Уведомления");
                    Assert.Contains("TextView \"Notification status name orders\"\n        SwitchCompat \"E-mail\" checked", options);
                    Assert.Contains("#PFholder \"c 08:00\"", options);
                    Assert.Contains("#PTholder \"до 22:00\"", options);

                    Assert.Contains("TextView \"Notification status name orders\"\n        SwitchCompat \"E-mail\" unchecked", app.Do("tap E-mail"));
                    Assert.Contains("#toolbar_title \"Profile\"", app.Do("back"));
                }
                using (var app = StartSession.SignedIn("client", url))
                {
                    OpenProfile(app);
                    Assert.Contains("TextView \"Notification status name orders\"\n        SwitchCompat \"E-mail\" unchecked", app.Do("tap Уведомления"));

                    // The app's permissions, then the messenger channels: a disconnected channel shows as deleted.
                    app.Do("back");
                    Assert.Contains("TextView \"Permissions on camera\"", app.Do("tap Разрешения"));
                    app.Do("back");
                    var channels = app.Do("tap Мессенджеры");
                    Assert.Contains("TextView \"Viber\"\n          TextView \"Active\"", channels);
                    Assert.Contains("#toolbar_title \"Viber\"", app.Do("item fragment_social_list_recycler_view 1"));
                    Assert.Contains("TextView \"Viber\"\n          TextView \"Deleted\"", app.Do("tap Отключить"));

                    // Linking it again asks for a code; cancelling drops the waiting code on the server.
                    Assert.Matches("#fragment_validate_social_code_text_view \"\\d{6}\"", app.Do("item fragment_social_list_recycler_view 1"));
                    Assert.Contains("The link to Viber will be removed.", app.Do("tap Отменить"));
                    Assert.Contains("TextView \"Viber\"\n          TextView \"None\"", app.Do("tap Yes"));
                }
            }
        }
        /// <summary>J27: a messenger channel's notification switch that the server refuses goes back to its state.</summary>
        [Fact]
        public void RefusedChannelNotificationSwitchGoesBack()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                OpenProfile(app);
                app.Do("tap Мессенджеры");
                Assert.Contains("SwitchCompat \"Уведомления\" unchecked", app.Do("item fragment_social_list_recycler_view 1"));
                // The stand-in server has no request that turns a channel's notifications on, so it answers with an error.
                Assert.Contains("SwitchCompat \"Уведомления\" unchecked", app.Do("tap Уведомления"));
            }
        }
        /// <summary>
        /// J25: a picture picked from the gallery opens the avatar editor and is saved on the server
        /// (the avatar then opens in the editor at once); deleting it brings back the choice of a picture.
        /// </summary>
        [Fact]
        public void AvatarPickedIsSavedAndDeleted()
        {
            // A 64×64 PNG header with 4 KB of image data: above the app's 3 KB floor.
            var picture = Path.Combine(Directory.CreateTempSubdirectory("solnolor-avatar-").FullName, "avatar.png");
            var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 64, 0, 0, 0, 64, 8, 2, 0, 0, 0, 0, 0, 0, 0 };
            File.WriteAllBytes(picture, png.Concat(Enumerable.Repeat((byte)7, 4096)).ToArray());
            try
            {
                using (StartSession.StartServer(out var url))
                using (var app = StartSession.SignedIn("client", url))
                {
                    OpenProfile(app);
                    Assert.Contains("TextView \"Choose from gallery\"", app.Do("tap editAvatarButton"));
                    Assert.Contains("waiting for pick", app.Do("tap Choose from gallery"));
                    app.Do("pick " + picture);
                    // The app opens the editor after a short pause.
                    var editor = app.WaitFor("#btn_save", 5);
                    Assert.Contains("ScaleImageView #photo_edit_field", editor);

                    Assert.Contains("#toolbar_title \"Profile\"", app.Do("tap btn_save"));
                    Assert.Contains("ScaleImageView #photo_edit_field", app.Do("tap editAvatarButton"));

                    app.Do("tap Удалить");
                    Assert.Contains("TextView \"Choose from gallery\"", app.Do("tap editAvatarButton"));
                }
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(picture), true);
            }
        }

        /// <summary>J21: a new phone waits for its SMS code; a wrong code shows the app's message, the right one stores the number.</summary>
        [Fact]
        public void PhoneEditNeedsTheSmsCode()
        {
            var sms = new SmsCodes();
            using (var server = StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                server.Services.GetRequiredService<ILoggerFactory>().AddProvider(sms);
                OpenProfile(app);
                Assert.Contains("EditText \"+7(900)0000001\"", app.Do("tap profileMobileTextView"));
                var sent = app.Do("type +7(900)0000001 +7(900)1112233", "tap Сохранить");
                Assert.Contains("\"A code was sent to +7(900)1112233\"", sent);

                var wrong = app.Do("type verification_value 000000", "tap proceed_button");
                Assert.DoesNotContain("\"Неверный код\" gone", wrong);
                Assert.Contains("\"Неверный код\"", wrong);

                var profile = app.Do("type verification_value " + sms.Last, "tap proceed_button");
                Assert.Contains("#profileMobileTextView \"+7(900)1112233\"", profile);
            }
        }

        /// <summary>J21: a phone field cleared after a new number was typed cannot be saved.</summary>
        [Fact]
        public void ClearedPhoneCannotBeSaved()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                OpenProfile(app);
                app.Do("tap profileMobileTextView", "type +7(900)0000001 +7(900)1112233");
                Assert.Contains("Button \"Сохранить\" disabled", app.Do("type +7(900)1112233 "));
            }
        }

        /// <summary>J20: a SNILS registered to another account offers access recovery, which opens the sign-in service's recovery page.</summary>
        [Fact]
        public void SnilsOfAnotherAccountOffersTheRecoveryPage()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.Fresh("client", url))
            {
                SignInWithLiteProfile(app, url);
                var refused = app.Do("tap Kuznetsova Anna Sergeevna", "tap RegistrationNextButton", "type profile_document_number__edit_text 45 10 123456",
                    "tap profile_passport_issue_date_text_view", "tap OK", "type profile_issue_by_edit_text ОВД города Тулы",
                    "type profile_department_code_edit_text 710-001", "tap RegistrationNextButton", "type profile_etSnils 000-000-001 00", "tap RegistrationNextButton");
                Assert.Contains("\"Этот СНИЛС уже зарегистрирован в другой учётной записи\"", refused);

                var recovery = app.Do("tap Восстановить доступ");
                Assert.Contains("title=\"Восстановление пароля\"", recovery);
                Assert.Contains("recovery/", recovery);
            }
        }

        /// <summary>J26: a card swiped aside and kept stays shown when another card is then swiped aside and deleted.</summary>
        [Fact]
        public void KeptCardStaysWhenAnotherIsDeleted()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("client", url))
            {
                OpenProfile(app);
                app.Do("tap Bank cards", "swipe \"**** **** **** 1234\" left", "tap No", "swipe \"**** **** **** 5678\" left");
                var after = app.Do("tap Yes");
                Assert.Contains("ListView #creditcards_list items=1", after);
                Assert.Contains("\"**** **** **** 1234\"", after);
            }
        }
    }
}
