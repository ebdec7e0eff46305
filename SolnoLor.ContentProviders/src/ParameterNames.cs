/*
 * Collects the literal key strings that request builders such as JsonParameter use for query, form
 * and JSON body entries, grouped by area into nested static classes. Callers refer to a key
 * through its member name, so the spelling sent over the wire can be changed in one place. Most
 * members are public static fields, not constants, so their values are read at run time and any
 * code in the assembly could reassign them. The Authentication group alone uses const, so those
 * strings are compiled into each caller.
 */
namespace SolnoLor.ContentProviders
{
    internal static class ParameterNames
    {
        /// <summary>
        /// The three region keys differ only in spelling: "region", snake_case "region_id" and
        /// camelCase "regionId". Each member sends exactly its own string, so pick the one whose
        /// spelling the target endpoint expects.
        /// </summary>
        public static string Region = "region";
        public static string Region_Id = "region_id";
        public static string RegionId = "regionId";
        public static string Platform = "platform";

        public static string PageSize = "pageSize";
        /// <summary>
        /// PageNum and PageNumber are distinct keys, "pageNum" and "pageNumber";
        /// JsonParameter.AddPagingParameters sends PageNumber.
        /// </summary>
        public static string PageNum = "pageNum";
        public static string PageNumber = "pageNumber";
        public static string InterfaceTypeCode = "interfaceTypeCode";
        /// <summary>
        /// Unlike its neighbours, this is a value meant to go with the InterfaceTypeCode key rather
        /// than a key itself.
        /// </summary>
        public static string InterfaceTypeCodeMobile = "MOBILE";
        public static string ShowAll = "showAll";
        public static string DeviceId = "deviceId";
        public static string Embed = "embed";
        public static string Elements = "elements";

        public static string Address = "address";

        public static string Cmd = "cmd";

        /// <summary>
        /// Service.Id and Service.OrderId use snake_case, while Order.OrderId and Payment.OrderId
        /// use camelCase "orderId", so same-named members in different groups are not
        /// interchangeable.
        /// </summary>
        public static class Service
        {
            public static string Id = "service_id";
            public static string OrderId = "order_id";
            public static string PassportId = "passportId";
            public static string EServiceId = "eservice";
        }

        /// <summary>
        /// The category and filter keys share a prefix and differ only by the "_category" or
        /// "_filter" suffix, so each prefix has one key of each kind.
        /// </summary>
        public static class Catalog
        {
            public static string ServiceRecipientCategory = "SERVICE_RECIPIENT_category";
            public static string StateStructureCategory = "STATE_STRUCTURE_category";

            public static string ServiceRecipientFilter = "SERVICE_RECIPIENT_filter";
            public static string StateStructureFilter = "STATE_STRUCTURE_filter";

            public static string UserSelectedRegion = "userSelectedRegion";

            public static string DepartmentId = "department_id";
            public static string OnlineServiceFilter = "ONLINE_FORM_filter";
            public static string OnlineServiceCategory = "ONLINE_FORM_category";
        }

        /// <summary>
        /// The Support members include "msgId" and "interactionText" for the comment keys, and
        /// "uploadedFiles" for attachments.
        /// </summary>
        public static class Support
        {
            public static string SupportNewPhone = "phone";
            public static string SupportNewText = "text";
            public static string SupportNewSubject = "subject";
            public static string SupportNewEmail = "email";
            public static string SupportNewCommentMsdId = "msgId";
            public static string SupportNewCommentText = "interactionText";
            public static string Attributes  = "attributes";
            public static string SupportAttachments = "uploadedFiles";
            public static string SupportNewName = "name";
        }

        /// <summary>
        /// The Order and Payment groups both define OrderId as "orderId", while Quiz.OrderId is
        /// "order_id".
        /// </summary>
        public static class Order
        {
            public static string Content = "content";
            public static string OrderId = "orderId";
            public static string TypeFilter = "typeFilter";
            public static string SrcSystem = "srcsystem";
            public static string StartDate = "startDate";
            public static string EndDate = "endDate";
            public static string ObjectId = "objectId";      
            public static string StateOrgCode = "stateOrgCode";
            public static string OrderHistoryId = "orderHistoryId";
            public static string MimeType = "mimeType";
            public static string EServiceId = "eServiceId";
            public static string Mnemonic = "mnemonic";
            public static string Message = "message";
            public static string To = "to";
            public static string Description = "description";
            public static string DeleteExistsDrafts = "deleteExistsDrafts";
            public static string Mobile = "mobile";
            public static string Link = "link";
            public static string Links = "links";
            public static string AttachComment = "attacheComment";
            public static string EventTypes = "eventTypes";
            public static string InOut = "inOut";
        }

        /// <summary>
        /// Forms.PageNumber is "pageNum", not the "pageNumber" of the outer PageNumber, so form
        /// lookups and JsonParameter paging send different page keys.
        /// </summary>
        public static class Forms
        {
            public static string TreeFiltering = "treeFiltering";
            public static string SelectAttributes = "selectAttributes";
            public static string ParentValue = "parentRefItemValue";
            public static string ReferenceName = "refName";
            public static string PageSize = "pageSize";
            public static string PageNumber = "pageNum";
            public static string Filter = "filter";
        }

        public static class Payment
        {
            public static string OrderId = "orderId";
            public static string BillId = "billId";
            public static string BillNumber = "billNumber";
            public static string BillSourceCodeFK = "FK";
            public static string SupplierBillId = "SupplierBillID";
            public static string PaymentId = "paymentId";
            public static string PaymentItemId = "paymentItemId";
        }

        /// <summary>
        /// ClientId ("clientId") and Client_id ("client_id") coexist. The snake_case keys such as
        /// response_type, redirect_uri, grant_type and refresh_token match the standard OAuth 2.0
        /// parameter names.
        /// </summary>
        public static class Valnozo
        {
            public static string Scope = "scope";
            public static string ClientId = "clientId";
            public static string ResponseRype = "response_type";
            public static string AccessType = "access_type";
            public static string RedirectUri = "redirect_uri";
            public static string Client_id = "client_id";
            public static string InstanceId = "instanceId";
            public static string Timestamp = "timestamp";
            public static string State = "state";
            public static string Client_secret = "client_secret";
            public static string FatCode = "fat_code";
            public static string RefreshToken = "refresh_token";
            public static string GrantType = "grant_type";
            public static string TokenType = "token_type";
            public static string TerminalName = "terminal_name";
            public static string TerminalType = "terminal_type";
            public static string UserId = "userId";
            public static string AccessToken = "accessToken";
            public static string FirstName = "firstName";
            public static string MiddleName = "middleName";
            public static string LastName = "lastName";
            public static string ContactType = "contactType";
            public static string ContactValue = "contactValue";
            public static string RequestId = "requestId";
            public static string RegistrationToken = "registrationToken";
            public static string ActCode = "actCode";
        }

        /// <summary>
        /// The short keys ("lng", "lat" and the "bl"/"tr" corner pairs) sit beside LongitudeFull
        /// and LatitudeFull ("longitude", "latitude"), so the same coordinate can go under two
        /// different keys.
        /// </summary>
        public static class Map
        {
            public static string Longitude = "lng";
            public static string Latitude = "lat";
            /// <summary>
            /// Two corner points, bottom-left and top-right, fix a rectangular area by four
            /// numbers, for example bllng and bllat for one corner and trlng and trlat for the
            /// other.
            /// </summary>
            public static string BottomLeftLongitude = "bllng";
            public static string BottomLeftLatitude = "bllat";
            public static string TopRightLongitude = "trlng";
            public static string TopRightLatitude = "trlat";
            public static string CenterType = "fts";
            public static string SearchType = "fmd";
            public static string CenterId = "center_id";
            public static string PointsCount = "cnt";
            public static string LongitudeFull = "longitude";
            public static string LatitudeFull = "latitude";
        }

        public static class Quiz
        {
            public static string OrderId = "order_id";
            public static string BetaId = "beta_id";
        }

        public static class Geps
        {
            public static string ThreadId = "threadId";
        }

        /// <summary>
        /// These three keys are the parameter names of Google reCAPTCHA's server-side verification
        /// request.
        /// </summary>
        public static class GoogleReCaptcha
        {
            public static string Secret = "secret";
            public static string Response = "response";
            public static string RemoteIp = "remoteip";
        }

        /// <summary>
        /// These are const, unlike the other groups, and "RelayState" and "SAMLResponse" are the
        /// standard SAML binding parameter names.
        /// </summary>
        public static class Authentication
        {
            public const string RelayStateParamterName = "RelayState";
            public const string SAMLResponseParamterName = "SAMLResponse";

            public const string PasswordParameterName = "password";
            public const string UsernameParameterName = "username";
            /// <summary>
            /// The login type travels under "idType" rather than under a key spelled like the
            /// member name.
            /// </summary>
            public const string LoginTypeParameterName = "idType";
        }
    }
}
