using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// The organisation jobs of the Business app through the app as it starts, against stubs/Server:
    /// the organisation profile (J29), employees (J30), vehicles (J31), the inspections register (J32), the check of an inspection by its QR code (J33) and the supervision profile (J34).
    /// </summary>
    public class J29J34BusinessTests
    {
        /// <summary>J32: the drawer's inspections item lists the organisation's inspections of the store, one tab per type, filtered by the month chosen in the filter; an inspection opens its details, its requests (the open one leads to its order, whose back returns to them), its documents (a file opens as an intent, a signature shows the server's verdict), its results by object with a violation's details, and its linked inspections.</summary>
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

                var filtered = app.Do("menu Фильтр", "tap Май", "tap Применить");
                Assert.Contains("TextView \"Knd past (1)\"", filtered);
                Assert.Contains("#tv_knditem_title \"Knd list item title prefix 772100000003\"", filtered);
                Assert.DoesNotContain("772100000004", filtered);
                Assert.DoesNotContain("772100000002", filtered);

                var detail = app.Do("item recyclerView 0");
                Assert.Contains("#TitleView \"Knd list item title prefix 772100000003\"", detail);
                Assert.Contains("#valueTextView \"Petrov Petr Petrovich, Chief inspector\"", detail);

                var requests = app.Do("tap Knd detail requests");
                Assert.Contains("#Title \"1. Requests item name motiv\"", requests);
                Assert.Contains("#Title \"1. Working time records\"", requests);
                Assert.Contains("#toolbar_title \"Order details title\"", app.Do("tap Подробнее"));
                Assert.Contains("#Title \"1. Working time records\"", app.Do("back"));
                var file = app.Do("back", "back", "back", "tap ivBurger", "tap Knd title", "item recyclerView 0", "item ViewPager 2", "tap act.pdf");
                Assert.Contains("intent android.intent.action.VIEW file:", file);
                Assert.Contains("type=application/pdf", file);
                var signature = app.Do("tap Tabs documents", "tap Проверить подпись");
                Assert.Contains("#Head \"Head confirmed\"", signature);
                Assert.Contains("#Value \"CN=Labour inspectorate\"", signature);
                var result = app.Do("back", "item ViewPager 1", "tap 1. Moscow, Tverskaya st., 7");
                Assert.Contains("#valueTextView \"Act of inspection No. 42\"", result);
                var violation = app.Do("tap 2. No labour safety briefing log");
                Assert.Contains("#valueTextView \"Briefing log introduced\"", violation);
                Assert.Contains("#valueTextView \"Keep a briefing log by 01.07.2026\"", violation);

                var linked = app.Do("back", "back", "back", "tap Knd list item title prefix 772100000002", "tap Linked inspections");
                Assert.Contains("#kndlinkedview_type_tv \"Repeat\"", linked);
                Assert.Contains("#TitleView \"Knd list item title prefix 772100000003\"", app.Do("tap Knd list item title prefix 772100000003"));
            }
        }

        /// <summary>J33: a scanned inspection code shows what the server holds on it; an unknown code shows the app's message.</summary>
        [Fact]
        public void ScannedInspectionCodeShowsTheInspection()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("business", url))
            {
                app.Do("tap ivBurger", "tap Knd title", "tap Knd sanctioned verify check");
                var unknown = app.Do("tap knd_sanctioned_validation_qr_tv", "scan 992100000009");
                Assert.Contains("dialog", unknown);
                Assert.Contains("Сервис временно недоступен", unknown);
                var found = app.Do("tap Close", "tap knd_sanctioned_validation_qr_tv", "scan 772100000002");
                Assert.Contains("#textValue \"LLC Romashka\"", found);
                Assert.Contains("#textValue \"Sanitary supervision service\"", found);
            }
        }

        /// <summary>J34: the drawer's supervision item lists the organisation's agencies; an agency shows its requirement statuses from the store; its requirements open by group (level two) to a requirement whose self-check is stored and shown; a declaration opens; the risks of a kind of supervision open their reason.</summary>
        [Fact]
        public void SupervisionListsAgenciesAndTheirRequirementStatuses()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("business", url))
            {
                var agencies = app.Do("tap ivBurger", "tap Menu title");
                Assert.Contains("TextView \"Fire safety inspectorate\"", agencies);
                Assert.Contains("TextView \"Sanitary supervision service\"", agencies);
                var agency = app.Do("item knoListAgencyList 0");
                Assert.Contains("#toolbar_title \"Fire safety inspectorate\"", agency);
                Assert.Contains("#textStatusTitle \"Passed\"", agency);
                Assert.Contains("#textStatusDescription \"Fire alarm is in working order\"", agency);

                var groups = app.Do("tap Detail mandatory block get requirements text");
                Assert.Contains("#text1 \"Premises\"", groups);
                var level2 = app.Do("tap Fire equipment");
                Assert.Contains("#text1 \"Fire extinguishers are checked yearly\"", level2);
                var requirement = app.Do("tap Fire alarm is in working order");
                Assert.Contains("#title \"Is the fire alarm tested each quarter?\"", requirement);
                var result = app.Do("tap Requirement detail self test button title", "tap Yes", "tap Selftest requirement send to check button title");
                Assert.Contains("TextView \"Self-test Fire alarm is in working order completed\"", result);
                var passed = app.Do("tap Requirement result to main screen button title");
                Assert.Equal(3, passed.Split("#textStatusTitle \"Passed\"").Length);

                var declaration = app.Do("item knoListAgencyList 8");
                Assert.Contains("#toolbar_title \"Declaration requirementt page title\"", declaration);
                Assert.Contains("Button #button \"Declaration requirement send declaration button title\" disabled", declaration);
                var supervisors = app.Do("back", "tap Detail risk block text");
                Assert.Contains("#text1 \"Forest fire supervision\"", supervisors);
                var risks = app.Do("tap Federal fire supervision");
                Assert.Contains("Button #BottomButton \"Risk detail send appeal button title\"", risks);
                Assert.Contains("#textValue \"Moscow, Lesnaya st., 5\"", risks);
                Assert.DoesNotContain("Tverskaya", risks);
                var reason = app.Do("item KnoList 8");
                Assert.Contains("#RiskReason \"Warehouse with combustible goods\"", reason);
            }
        }

        /// <summary>J29: the drawer's header opens the profile; its organisation entries show the store's details, contacts and e-mail (an empty one can't be saved, a malformed one shows the app's message, a valid one is stored), my rights with the corporate contact and the state phone, and the Client app as an intent.</summary>
        [Fact]
        public void ProfileShowsTheOrganisationsDetailsContactsAndEmail()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("business", url))
            {
                var profile = app.Do("tap ivBurger", "item recyclerView 0");
                Assert.Contains("TextView \"LLC Romashka\"", profile);
                Assert.DoesNotContain("#snackbar_text \"Loading\"", profile);
                var info = app.Do("tap LLC Romashka");
                Assert.Contains("TextView \"Limited Liability Company Romashka\"", info);
                Assert.Contains("TextView \"7700000001\"", info);
                // A legal entity: the OGRN title and its KPP.
                Assert.Contains("TextView \"Ogrn title\"", info);
                Assert.Matches("(?m)TextView \"770001001\"$", info);
                var contacts = app.Do("back", "tap Contact data");
                Assert.Contains("TextView \"101000, Moscow, Tverskaya st., д. 7\"", contacts);
                Assert.Contains("TextView \"+7(495)0000002\"", contacts);
                var email = app.Do("back", "tap office@romashka.example");
                Assert.Contains("#emailTextEt \"office@romashka.example\"", email);
                Assert.Contains("#menuSetting \"Save\" disabled", app.Do("type emailTextEt"));
                var malformed = app.Do("type emailTextEt office@romashka", "menu Save");
                Assert.Contains("TextView \"Указан некорректный адрес электронной почты\"", malformed);
                var saved = app.Do("tap Close", "type emailTextEt info@romashka.example", "menu Save", "back");
                Assert.Contains("TextView \"info@romashka.example\"", saved);
                var rights = app.Do("tap Ivanov Ivan Ivanovich");
                Assert.Contains("TextView \"Profile chief\"", rights);
                Assert.Contains("TextView \"ivanov@romashka.example\"", rights);
                Assert.Contains("TextView \"+7(495)1230001\"", rights);
                var client = app.Do("back", "tap Открыть приложение для граждан");
                Assert.Contains("intent android.intent.action.VIEW market://details?id=", client);
            }
        }

        /// <summary>J30: the profile's employees entry lists the organisation's employees of the store, a blocked one marked; an employee's power of attorney opens and is revoked; an employee is blocked from the edit screen; a malformed e-mail keeps the add button off and shows its message when the field is left, a valid new employee is stored and listed.</summary>
        [Fact]
        public void EmployeesListTheOrganisationsEmployees()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("business", url))
            {
                var list = app.Do("tap ivBurger", "item recyclerView 0", "tap Сотрудники");
                Assert.Contains("#employee_fio \"Petrova Anna Sergeevna\"", list);
                Assert.Contains("#position \"Accountant\"", list);
                Assert.Contains("#status \"Больше не работает\"", list);

                var edit = app.Do("item profileEmployeeListItems 1");
                Assert.Contains("#profileEmployeeEditPostEt \"Accountant\"", edit);
                Assert.Contains("#itemProfileEmployeePoaRowTitle \"Tax reporting\"", edit);
                var power = app.Do("tap Tax reporting");
                Assert.Contains("TextView \"1. Submit tax returns\\n\\n2. Receive tax notices\"", power);
                Assert.Contains("TextView \"с 01.03.2026 по 28.02.2027\"", power);
                var revoked = app.Do("tap Power of attorney recall");
                Assert.Contains("#itemProfileEmployeePoaRowStatus \"Power of attorney revoked\"", revoked);
                Assert.Contains("#itemProfileEmployeePoaRowStatus \"POWER OF ATTORNEY ACTIVE\"", revoked);
                var blocked = app.Do("tap Do block");
                Assert.Equal(2, blocked.Split("\"Больше не работает\"").Length - 1);

                var form = app.Do("tap Add employee btn", "type employeeLastNameEt Smirnov", "type employeefirstNameEt Oleg", "type employeeCorporateContactEt smirnov@romashka");
                Assert.Contains("Button \"Добавить\" disabled", form);
                Assert.Contains("TextView \"Проверьте правильность введенного адреса\"", app.Do("tap employeeLastNameEt"));
                var added = app.Do("type employeeCorporateContactEt smirnov@romashka.example", "tap Добавить");
                Assert.Contains("#employee_fio \"Smirnov Oleg \"", added);
                Assert.Contains("#page_title \"Employees: 4\"", added);
            }
        }

        /// <summary>J31: the profile's vehicles entry lists the organisation's vehicles; an edited name is stored and listed; a row swiped open is deleted and stays deleted.</summary>
        [Fact]
        public void VehiclesListAndStoreAnEditedVehicle()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("business", url))
            {
                var list = app.Do("tap ivBurger", "item recyclerView 0", "tap Транспортные средства");
                Assert.Contains("#vehicle_ctc \"В456ОР77, 77ХВ 654321\"", list);
                var detail = app.Do("tap Gazelle Next");
                Assert.Contains("#et_number \"А123ВС77\"", detail);
                var saved = app.Do("type et_name Gazelle City", "tap Сохранить");
                Assert.Contains("#vehicle_name \"Gazelle City\"", saved);

                // A row swiped left shows its delete action; the delete is stored and the list read again lacks it.
                Assert.Contains("#buttonDelete \"Удалить\"", app.Do("swipe swiped_view[1] left"));
                var deleted = app.Do("tap buttonDelete[1]", "tap Yes", "back", "tap Транспортные средства");
                Assert.Contains("#vehicle_name \"Gazelle City\"", deleted);
                Assert.DoesNotContain("Lada Largus", deleted);
            }
        }

        /// <summary>J30: a search by last name lists only the employees of that name.</summary>
        [Fact]
        public void EmployeeSearchListsTheEmployeesOfThatName()
        {
            using (StartSession.StartServer(out var url))
            using (var app = StartSession.SignedIn("business", url))
            {
                var found = app.Do("tap ivBurger", "item recyclerView 0", "tap Сотрудники", "menu Поиск", "type search_src_text Petrova", "submit search_src_text");
                Assert.Contains("#employee_fio \"Petrova Anna Sergeevna\"", found);
                Assert.DoesNotContain("Ivanov Ivan Ivanovich", found);
            }
        }
    }
}
