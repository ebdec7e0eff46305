using System.Linq;
using SolnoLor.Common;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J17 debts and fines, J18 paying a bill, J19 paying by payment ID or QR code: the Client
    /// signed in as the first user of stubs/Server/data, whose debts are in data/informers.json.
    /// </summary>
    public class J17J19DebtsPaymentTests
    {
        /// <summary>The drawer's "Debts" item.</summary>
        const string Debts = "tap Debts";

        [Fact]
        public void J17DebtsShowTheStoresChargesAndAFineOpensItsDetails()
        {
            using (StartSession.StartServer(out var url))
            using (var client = StartSession.SignedInOnline("client", url))
            {
                var debts = client.Do("drawer", Debts);
                Assert.Contains("Spinner #debts_spinner_filter", debts);
                foreach (var charge in new[] { "Article 12.9 part 2", "Article 12.16 part 1", "Property tax", "Enforcement proceedings", "State fee for a passport", "Kindergarten fee" })
                {
                    Assert.Contains("#debt_title \"" + charge + "\"", debts);
                }

                var fine = client.Do("item DebtsRecyclerView 1");
                Assert.Contains("\"Article 12.9 part 2\"", fine);
                Assert.Contains("\"A000AA77\"", fine);
                Assert.Contains("#fine_violation_place_text \"Moscow, Tverskaya st., 12\"", fine);
                Assert.Contains("Button \"Оплатить\"", fine);

                // The place, geocoded by the geocoder stand-in (through --internet), opens on the map.
                var map = client.Do("tap fine_violation_place_block");
                Assert.Contains("camera 55.7637,37.6066 zoom=15", map);
                Assert.Contains("marker \"Moscow, Tverskaya st., 12\" 55.7637,37.6066", map);

                Assert.Contains("#text_image_counter \"1 из 1\"", client.Do("item fine_photos 0"));
            }
        }

        /// <summary>
        /// J17 and J18 in the Business app, whose phone drawer has no debts item: the fines informer on
        /// the home screen opens the debts screen with the store's fines grouped by car, and all debts
        /// with the court debt and its details; a fine shows its violation, place (on the map) and photos,
        /// its charge notice goes out as a PDF, and "Оплатить" opens its bill, paid by card on the
        /// stand-in's card page.
        /// </summary>
        [Fact]
        public void J17J18BusinessFinesInformerListsTheFinesAndAFineIsPaidFromItsDetails()
        {
            using (StartSession.StartServer(out var url))
            using (var business = StartSession.SignedInOnline("business", url))
            {
                var debts = business.Do("item RecyclerInformers 1");
                Assert.Contains("#debts_group_header_title \"Lada Vesta (Госномер: A000AA77)\"", debts);
                Assert.Contains("#title \"Article 12.9 part 2\"", debts);
                Assert.Contains("#title \"Article 12.16 part 1\"", debts);
                Assert.DoesNotContain("Lada Vesta", business.Do("menu Без группировки"));

                // All debts: the total is the sum of the fines and the court debt listed.
                Assert.Matches("#debtin_group_header_value \"5000[,.0]* ₽\"", business.Do("item spinner_debts_type 2"));
                Assert.Contains("TextView \"Bailiffs of Moscow\"", business.Do("tap Enforcement proceedings"));

                var fine = business.Do("back", "tap Article 12.9 part 2");
                Assert.Contains("#toolbar_title \"" + StringResources.GibddFineTitle + "\"", fine);
                Assert.Contains("#mapaddress \"Moscow, Tverskaya st., 12\"", fine);
                Assert.Contains("TextView \"Гибдд фото 18810177200000000001 0.png\"", fine);
                Assert.Contains("marker \"Moscow, Tverskaya st., 12\" 55.7637,37.6066", business.Do("tap fineAdress"));

                Assert.Contains("intent android.intent.action.SEND type=application/pdf", business.Do("tap get_pdf"));
                var bill = business.Do("tap Оплатить");
                Assert.Contains("TextView \"Traffic police fine\"", bill);
                Assert.Contains("#tvGroupName \"Счёт мобильного телефона\"", bill);
                Assert.Contains("#tvCommissionSize \"+10.00 р.\"", bill);
                Assert.Contains("Сумма 500 ₽, комиссия 5 ₽, всего 505 ₽", business.Do("tap Pay card"));
                Assert.Contains("#item_feed_title \"Оплата прошла\"", business.Do("open pay"));

                // The feed's payment event opens the payment's details, whose receipt is sent and printed.
                var receipt = business.Do("tap Оплата прошла");
                Assert.Contains("TextView \"18810177200000000001\"", receipt);
                Assert.Contains("TextView \"Оплачено\"", receipt);
                Assert.Contains("intent android.intent.action.SEND", business.Do("menu Отправить"));
                Assert.Contains("activity PrintDialogActivity", business.Do("menu Печать"));
            }
        }

        /// <summary>
        /// J18 in the Business app: an order's paid fee opens its payment; the court debt's bill wants
        /// the payer's passport first (a malformed number gets the app's message), then it is paid
        /// from the phone account.
        /// </summary>
        [Fact]
        public void J18BusinessOrderFeeShowsItsPaymentAndACourtDebtAsksForThePassportAndIsPaidByPhone()
        {
            using (StartSession.StartServer(out var url))
            using (var business = StartSession.SignedIn("business", url))
            {
                // An order's fees in the feed: the unpaid one with its sum, the paid one opens its payment.
                var order = business.Do("tap gotoFeed", "tap Application No. 3 accepted");
                Assert.Contains("#bill_summ \"1500 руб.\"", order);
                Assert.Contains("#status \"Paid\"", order);
                var fee = business.Do("tap duty_paid_2");
                Assert.Contains("TextView \"State fee for the passport form\"", fee);
                Assert.Contains("TextView \"Оплачено\"", fee);

                var requisites = business.Do("back", "back", "back", "item RecyclerInformers 1", "item spinner_debts_type 2", "tap Enforcement proceedings", "tap Оплатить");
                Assert.Contains("EditText #requisites_passport", requisites);
                Assert.Contains("Номер паспорта: неверный формат поля", business.Do("type requisites_passport 12", "tap requisites_next"));

                var bill = business.Do("tap Close", "type requisites_passport 4510123456", "tap requisites_next");
                Assert.Contains("TextView \"Enforcement proceedings\"", bill);
                Assert.Contains("#tvCommissionSize \"+60.00 р.\"", bill);

                Assert.Contains("EditText #bill_phone_input \"9000000001\"", business.Do("tap tvName[1]"));
                Assert.Contains("An SMS was sent to 9161234567", business.Do("type bill_phone_input 9161234567", "tap payButtonTextView"));
            }
        }

        [Fact]
        public void J18APaidFineLeavesTheDebts()
        {
            using (StartSession.StartServer(out var url))
            using (var client = StartSession.SignedIn("client", url))
            {
                var bill = client.Do("drawer", Debts, "item DebtsRecyclerView 1", "tap Оплатить");
                Assert.Contains("#listitem_pay_bill_label \"Pay card\"", bill);
                Assert.Contains("#listitem_pay_bill_amount \"+10 р.\"", bill);

                var page = client.Do("tap Pay card");
                Assert.Contains("Сумма 500 ₽, комиссия 5 ₽, всего 505 ₽", page);

                var debts = client.Do("open pay", "drawer", Debts);
                Assert.True(!debts.Contains("\"Article 12.9 part 2\""), debts);
                Assert.Contains("#debt_title \"Article 12.16 part 1\"", debts);

                var receipt = client.Do("drawer", "tap My events", "tap Оплата прошла");
                Assert.Contains("TextView \"18810177200000000001\"", receipt);
                var sent = client.Do("menu Отправить");
                Assert.Contains("intent android.intent.action.SEND_MULTIPLE", sent);
                Assert.Contains("Receipt for Traffic police fine No. 18810177200000000001 of 11.12.2026", sent);
                Assert.Contains("activity PrintDialogActivity", client.Do("menu Печать"));
            }
        }

        [Fact]
        public void J18SelectedFinesMakeOneBillWithItsNoticeAndAPhonePaymentWantsAPhone()
        {
            using (StartSession.StartServer(out var url))
            using (var client = StartSession.SignedIn("client", url))
            {
                var selected = client.Do("drawer", Debts, "item debts_spinner_filter 1", "tap frameLayout");
                Assert.Contains("#PayButton \"Оплатить: 2000 ₽\"", selected);

                var bills = client.Do("tap PayButton");
                Assert.Contains("MvxListView #bills_list items=2", bills);
                Assert.Contains("#listitem_pay_bill_amount \"+40 р.\"", bills);

                var notice = client.Do("item bills_list 1", "tap bill_short_pdf");
                Assert.Contains("TextView \"18810177200000000002\"", notice);
                Assert.Contains("intent android.intent.action.SEND_MULTIPLE type=message/rfc822", notice);

                var phone = client.Do("back", "tap +40 р.", "type bill_phone_input 123");
                Assert.Contains("#payment_button \"Оплатить", phone);
                Assert.Contains("disabled", phone.Split('\n').First(line => line.Contains("#payment_button")));
                Assert.Contains("Номер телефона указан неверно", client.Do("type bill_phone_input 1234567890", "tap payment_button"));
            }
        }

        [Fact]
        public void J19AUinOrAPaymentQrCodeOpensItsBill()
        {
            using (StartSession.StartServer(out var url))
            using (var client = StartSession.SignedIn("client", url))
            {
                Assert.Contains("#uin_pay_button \"Найти и оплатить\" disabled", client.Do("drawer", Debts, "tap Оплатить по УИН", "type uin_input 1881017"));
                Assert.Contains("TextView \"" + StringResources.UINNoDebt + "\"", client.Do("type uin_input 18810177200000000099", "tap uin_pay_button"));

                var bill = client.Do("tap Continue", "type uin_input 18810177200000000002", "tap uin_pay_button");
                Assert.Contains("TextView \"Traffic police fine\"", bill);
                Assert.Contains("#listitem_pay_bill_amount \"+15 р.\"", bill);

                Assert.Contains("TextView \"" + StringResources.UINAboutTitle + "\"", client.Do("back", "tap uin_about"));

                var scanned = client.Do("back", "tap uin_scan_button", "scan ST00012|Name=Kindergarten No. 7|PayeeINN=7700000000|Sum=420000|UIN=03220101000000000041");
                Assert.Contains("TextView \"Kindergarten fee\"", scanned);
                Assert.Contains("#listitem_pay_bill_amount \"+84 р.\"", scanned);
            }
        }
    }
}
