using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The organisation jobs of the Business app through the app as it starts, against stubs/Server:
    /// the inspections register (J32) and the check of an inspection by its QR code (J33).
    /// </summary>
    public class J29J34BusinessTests
    {
        /// <summary>J32: the drawer's inspections item lists the organisation's inspections of the store, one tab per type.</summary>
        [Fact]
        public void InspectionsListTheOrganisationsInspectionsPerTab()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("business", url))
            {
                var list = app.Do("tap ivBurger", "tap Knd title");
                Assert.Contains("TextView \"Knd past (2)\"", list);
                Assert.Contains("TextView \"Knd current (1)\"", list);
                Assert.Contains("#tv_knditem_title \"Knd list item title prefix 772100000003\"", list);
                Assert.Contains("#tv_knditem_detail \"Sanitary supervision service\"", list);
                Assert.DoesNotContain("772100000005", list);
            }
        }
    }
}
