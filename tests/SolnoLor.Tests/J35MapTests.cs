using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using Newtonsoft.Json;
using SolnoLor.Common.ViewModels.Map;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Map;
using Xunit;

namespace SolnoLor.Tests
{
    /// <summary>
    /// J35 from the app's start: the service-centre map with the store's centres near the device's
    /// position, a marker's card and the centre's details with its contacts, the route to a centre and the error
    /// screen when it can't be had; the Business map (login screen) with the centres in view, a centre's sheet and its route.
    /// </summary>
    public class J35MapTests
    {
        [Fact]
        public void J35ClientMapShowsNearbyCentresAndOpensACentreFromItsMarker()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                session.Do("location 55.75 37.61", "drawer", "tap Service centres");
                // The centres are asked for once the position and the camera have settled (timers of 1 s and 0.5 s).
                var map = session.WaitFor("marker \"co-1\"");
                Assert.Contains("marker \"co-1\" 55.7579,37.6115", map);
                Assert.Contains("marker \"co-2\" 55.7503,37.5936", map);
                Assert.DoesNotContain("mfc-1", map);

                var card = session.Send("marker co-1") == "ok" ? session.Send("screen") : session.Do("marker co-1");
                Assert.Contains("#service_center_title \"Centre Tverskaya\"", card);
                Assert.Contains("\"Mon-Fri 9:00-18:00\"", card);

                var details = session.Do("tap Centre Tverskaya");
                Assert.Contains("#toolbar_title \"Centre Tverskaya\"", details);
                Assert.Contains("\"Moscow, Tverskaya st. 7\"", details);
                Assert.Contains("\"tverskaya@centres.example\"", details);

                var call = session.Do("item map_service_centre_details_contacts 0");
                Assert.Contains("intent", call);
                Assert.Contains("74950000001", call);
            }
        }

        [Fact]
        public void J35ClientMapWithLocationDeniedExplainsHowToAllowIt()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.SignedIn("client", url))
            {
                var map = session.Do("location denied", "drawer", "tap Service centres");
                Assert.Contains("Button #permissionOkButton", map);

                var popup = session.Do("tap permissionOkButton");
                Assert.Contains("#tv_popupPermission_header \"" + SolnoLor.Common.StringResources.PermissionsPopup_LocationHeaderDrd + "\"", popup);
                Assert.Contains("#tv_popupPermission_stepthree \"" + SolnoLor.Common.StringResources.PermissionsPopup_3stepLocation + "\"", popup);
                Assert.DoesNotContain("tv_popupPermission_header", session.Do("tap " + SolnoLor.Common.StringResources.Cancel));
            }
        }

        [Fact]
        public void J35ClientLoginMapRoutesToACentreAndShowsTheErrorScreenOffline()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.Fresh("client", url))
            {
                session.Do("item view_pager 4", "tap choose_server_button", "tap Custom", "tap btn_save", "tap map_button", "location 55.75 37.61");
                var map = session.WaitFor("marker \"co-1\"");
                Assert.Contains("#toolbar_title \"Service centres\"", map);

                session.Do("marker co-1", "tap Centre Tverskaya", "tap Маршрут");
                // The route page loads once the position has settled (2 s); the session plays the page's calls.
                Assert.Contains("title=\"Маршрут\"", session.WaitFor("title=\"Маршрут\""));
                var route = session.Do("js Android.initialInject", "js Android.updateRouteDistance \"0.9 км\" \"2 мин\"");
                Assert.Contains("#txtDistance \"~ 0.9 км (2 мин)\"", route);

                var error = session.Do("back", "network off", "tap Маршрут");
                Assert.StartsWith("activity ErrorView", error);
                Assert.Contains("\"Отсутствует подключение к Интернет. Проверьте подключение и попробуйте еще раз.\"", error);
                Assert.Contains("#textView_title \"Отсутствует Интернет подключение\"", error);
                Assert.DoesNotContain("подключение\" gone", error);
                Assert.Contains("#login_button", session.Do("back"));
            }
        }

        [Fact]
        public void J35BusinessMapListsTheCentresInViewAndShowsACentreAndItsRoute()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.Fresh("business", url, "--internet", url))
            {
                session.Do("item tutorial_pager 3", "tap FirstUsTut_LoginButton", "tap enviroment_settings_view", "tap Custom", "tap buttonSave",
                    "tap map_button", "location 55.757 37.611");
                // The centres in view are asked for once the camera has stood still for 1.5 s.
                var map = session.WaitFor("marker \"Centre Tverskaya\"");
                Assert.Contains("#ServiceCenterDistanceItem \"105 м\"", map);
                Assert.DoesNotContain("Centre Arbat", map);

                var sheet = session.Do("item services_list 0");
                Assert.Contains("#serviceCenterNameTextView \"Centre Tverskaya\"", sheet);
                Assert.Contains("#serviceCenterAddressTextView \"125009, Moscow, Tverskaya st., 7\"", sheet);

                // The route screen asks the directions service (the server stand-in, through --internet).
                var route = session.Do("tap toOrderServiceCenterButton");
                Assert.StartsWith("activity RoutesView", route);
                Assert.Contains("#routeTimeDistance \"~ 105 м (0 мин)\"", route);
                Assert.Contains("polyline 2 points 55.757,37.611 … 55.7579,37.6115", route);
            }
        }

        /// <summary>
        /// A layer maps the offices' location and contacts from their own fields; an office without
        /// the coordinates field gets its contacts and no location.
        /// </summary>
        [Fact]
        public void J35OfficeWithoutMappedCoordinatesKeepsItsMappedContacts()
        {
            new CommonTestPlatform();
            Mvx.RegisterSingleton<IMapContentProvider>(new MappedColumnsProvider());
            var container = new MapContainer();
            container.PrepareLayersFilter(null, null);
            container.SetUserCoordinates(new List<double> { 37.61, 55.75 });
            container.SetBounds(new List<List<double>> { new List<double> { 37.5, 55.7 }, new List<double> { 37.7, 55.8 } });

            var office = container.ServiceCentersFiltered["co-9"].Entity;
            Assert.Equal(new[] { "+74950000009" }, office.Contacts);
            Assert.Null(office.Location);
        }

        private sealed class MappedColumnsProvider : IMapContentProvider
        {
            private static Task<BaseServiceResponse<T>> Answer<T>(string json) => Task.FromResult(new BaseServiceResponse<T> { Data = JsonConvert.DeserializeObject<T>(json) });

            public Task<BaseServiceResponse<LayerList>> GetLayersList() => Answer<LayerList>("[{\"code\":\"co\",\"title\":\"Service centres\"}]");

            public Task<BaseServiceResponse<LayerFilter>> GetLayerFilters(string layerCode) => Answer<LayerFilter>(
                "{\"serviceUrl\":\"points\",\"constants\":[],\"filters\":[],\"sysColumnOverload\":[{\"code\":\"locationcoordinates\",\"field\":\"coords\"},{\"code\":\"contacts\",\"field\":\"phone\",\"fieldType\":\"simple\"}]}");

            public Task<BaseServiceResponse<ServiceCenters>> GetPointsByServiceUrl(string serviceUrl, List<double> userCoords, int count, List<List<double>> bounds, List<string> oids, bool insideBounds = false) =>
                Answer<ServiceCenters>("{\"services\":[{\"oid\":\"co-9\",\"officeName\":\"Centre Nikolskaya\",\"phone\":\"+74950000009\"}]}");

            public Task<BaseServiceResponse<ServiceCenterResponse>> List(float longitude, float latitude, ServiceCenterType centerType, int pointsCount = 20) => throw new NotSupportedException();
            public Task<BaseServiceResponse<ServiceCenterResponse>> ListByLocationSpanAsync(float cLongitude, float cLatitude, float bottomLeftLongitude, float bottomLeftLatitude, float topRightLongitude, float topRightLatitude, ServiceCenterType centerType, CancellationToken cancelToken) => throw new NotSupportedException();
            public Task<BaseServiceResponse<ServiceCenter>> Details(long centerId) => throw new NotSupportedException();
            public Task<BaseServiceResponse<RegionEntry>> GetRegionByGeoposition(double latitude, double longitude, bool ipDetect = false) => throw new NotSupportedException();
        }

        [Fact]
        public void J35BusinessMapWithLocationOffShowsItsErrorInBothTabs()
        {
            using (StartSession.StartServer(out var url))
            using (var session = StartSession.Fresh("business", url))
            {
                var map = session.Do("item tutorial_pager 3", "tap FirstUsTut_LoginButton", "tap enviroment_settings_view", "tap Custom", "tap buttonSave",
                    "location off", "tap map_button");
                Assert.Equal(2, map.Split("#textMapErrorSettings \"Геолокация выключена").Length - 1);
                Assert.Contains("intent android.settings.LOCATION_SOURCE_SETTINGS", session.Do("tap textMapErrorSettings"));
            }
        }
    }
}
