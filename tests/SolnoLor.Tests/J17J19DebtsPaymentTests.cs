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
        const string Debts = "item navigationRv 2";

        [Fact]
        public void J17DebtsShowTheStoresChargesAndAFineOpensItsDetails()
        {
            using (StartSession.StartServer(out var url))
            using (var client = StartSession.SignedIn("client", url))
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
                Assert.Contains("Button \"Оплатить\"", fine);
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
            }
        }
    }
}
