/*
 * Gives each named text entry of the Android app a fixed 32-bit resource identifier, as public
 * const int fields of the nested class Resource.String, so other code can write
 * Resource.String.Cancel instead of a bare number. There are no methods and no mutable state.
 * Because every field is const, the C# compiler copies the value into each place that reads it, so
 * a changed value reaches a caller only after that caller is rebuilt. All values lie between
 * 2131296256 (0x7F090000) and 2131298245 (0x7F0907C5): in Android's package-type-entry ID layout
 * they share the high 16 bits 0x7F09 and differ only in the low entry index. Nothing ties one
 * field's value to another's, so related entries must be looked up by name, not computed by
 * offset, and Resource and String are partial, so other declarations can add members.
 */
namespace SolnoLor.Business.Droid
{
	public partial class Resource
	{
		
		public partial class String
		{
			
			/// <summary>
			/// Within any part of class Resource, the unqualified name String resolves to this
			/// nested class before System.String, so text helpers there must be written
			/// string.Format or System.String.Format. From outside, this entry is
			/// Resource.String.AboutApp with value 2131296347, which is the base 2131296256 plus
			/// entry index 91 (0x5B), giving 0x7F09005B.
			/// </summary>
			public const int AboutApp = 2131296347;
			
			/// <summary>
			/// The four AboutApp… entries that follow AboutApp by name take 2131296795 to
			/// 2131296798 without gaps, yet AboutApp itself is 2131296347, 448 lower; a shared
			/// prefix says nothing about numeric nearness, so none of these IDs can be derived from
			/// another.
			/// </summary>
			public const int AboutAppAllServicesUnderHand = 2131296795;
			
			public const int AboutAppFeed = 2131296796;
			
			public const int AboutAppMap = 2131296797;
			
			public const int AboutAppQualityPolls = 2131296798;
			
			/// <summary>
			/// AboutApplication_ForAllCases (2131297287) and AboutApplication_OfficialAppText
			/// (2131297288) form a pair of their own, apart from the AboutApp… group; only the
			/// longer word and the underscore tell the two families apart, so check the full
			/// identifier when picking one.
			/// </summary>
			public const int AboutApplication_ForAllCases = 2131297287;
			
			public const int AboutApplication_OfficialAppText = 2131297288;
			
			/// <summary>
			/// Faq is 2131298180 but Header is 2131298176, four lower, so the order in which fields
			/// appear here is not their value order. Anything that sorts these IDs numerically sees
			/// Header first, and the three values between them are StartWorkTutorial_HeaderApprove,
			/// _HeaderCorfim and _HeaderJoin.
			/// </summary>
			public const int AboutRegistrationTutorial_Faq = 2131298180;
			
			public const int AboutRegistrationTutorial_Header = 2131298176;
			
			public const int AboutServiceShort = 2131297829;
			
			public const int AboutServices = 2131296348;
			
			public const int Accept = 2131296508;
			
			public const int AccessGroups = 2131297513;
			
			public const int AccrualPeriod = 2131296948;
			
			public const int Accruals = 2131296907;
			
			public const int AccuralDetails = 2131296674;
			
			public const int ActNumber = 2131297863;
			
			public const int Actions = 2131296532;
			
			/// <summary>
			/// Actual_Address_Title (2131296464) sits between Legal_Address_Title (2131296463) and
			/// Work_Phone_Title (2131296465), while Post_Address_Title is 2131298119; the address
			/// titles are not one block, so a switch over address kinds has to name each constant.
			/// </summary>
			public const int Actual_Address_Title = 2131296464;
			
			public const int Add = 2131296488;
			
			public const int AddAddress = 2131297466;
			
			public const int AddAttchment = 2131296751;
			
			/// <summary>
			/// The Text entry is 2131297955, one above its Title at 2131297954, the reverse of the
			/// order in which they are written; the pair is linked only by name.
			/// </summary>
			public const int AddBillV3GisGmpUnavailableText = 2131297955;
			
			public const int AddBillV3GisGmpUnavailableTitle = 2131297954;
			
			public const int AddCar = 2131296794;
			
			/// <summary>
			/// AddChildInfo (2131297875) and AddFirstChild (2131297876) are adjacent, and
			/// AddChildInfoBannerText is 2131297872; the two values between belong to
			/// Documents_ConfirmDeleteChildInfo and Profile_Kids, so child-related entries
			/// interleave with other prefixes.
			/// </summary>
			public const int AddChildInfo = 2131297875;
			
			public const int AddChildInfoBannerText = 2131297872;
			
			public const int AddFirstChild = 2131297876;
			
			public const int AdditionalDataStringDoc = 2131297131;
			
			public const int AdditionalInfo = 2131296640;
			
			public const int AdditionalPersonalData_AvowTitle = 2131296711;
			
			public const int AdditionalPersonalData_BirthPlace = 2131296712;
			
			public const int AdditionalPersonalData_Citizenship = 2131296713;
			
			/// <summary>
			/// DescriptionTitle (2131296715) is valued after InputTitle (2131296714) although it is
			/// written before it; together the five AdditionalPersonalData_ entries occupy
			/// 2131296711 to 2131296715 as one block.
			/// </summary>
			public const int AdditionalPersonalData_DescriptionTitle = 2131296715;
			
			public const int AdditionalPersonalData_InputTitle = 2131296714;
			
			public const int Additionally = 2131296525;
			
			public const int Address = 2131297065;
			
			public const int AddressEdit_EnterZipcode = 2131297617;
			
			/// <summary>
			/// AddressEdit_Hint_1 through _7 are 2131297609 through 2131297615 in step, so with
			/// these values Hint_n equals Hint_1 + n - 1 (for n = 4: 2131297609 + 3 = 2131297612).
			/// Nothing here enforces that spacing, so an indexed lookup is better built as an
			/// explicit array of the seven constants than as arithmetic on the first one.
			/// </summary>
			public const int AddressEdit_Hint_1 = 2131297609;
			
			public const int AddressEdit_Hint_2 = 2131297610;
			
			public const int AddressEdit_Hint_3 = 2131297611;
			
			public const int AddressEdit_Hint_4 = 2131297612;
			
			public const int AddressEdit_Hint_5 = 2131297613;
			
			public const int AddressEdit_Hint_6 = 2131297614;
			
			public const int AddressEdit_Hint_7 = 2131297615;
			
			/// <summary>
			/// AddressEdit_NotAtApartment is 2131297616 and ManualAddress_NotAtApartment is
			/// 2131297585; the two are different IDs, so text set up for one is not picked up
			/// through the other.
			/// </summary>
			public const int AddressEdit_NotAtApartment = 2131297616;
			
			public const int Address_NoAddressFooter = 2131297577;
			
			public const int Addresses = 2131297195;
			
			/// <summary>
			/// Addresses_CantAdd is 2131297113, directly after Vehicles_CantAdd at 2131297112 and
			/// before OrdersFilter_ClearFilter at 2131297114, so neighbouring values can belong to
			/// unrelated screens.
			/// </summary>
			public const int Addresses_CantAdd = 2131297113;
			
			public const int AdressGeocodeFailed = 2131297945;
			
			public const int All = 2131296349;
			
			public const int AllServiceByDepartment = 2131296600;
			
			public const int AlreadyHaveAccount = 2131296351;
			
			public const int AlreadyHaveAccountSpanHtml = 2131296352;
			
			public const int AnotherOrg = 2131298227;
			
			public const int ApiError = 2131296666;
			
			/// <summary>
			/// AppName (2131298224) and ApplicationName (2131296344) are separate entries 1880
			/// apart; substituting one for the other selects a different resource, and the compiler
			/// cannot catch the swap because both are plain ints.
			/// </summary>
			public const int AppName = 2131298224;
			
			public const int Appeal = 2131296966;
			
			public const int ApplicationLocationDeniedMessage = 2131297492;
			
			public const int ApplicationName = 2131296344;
			
			public const int Apply = 2131297094;
			
			/// <summary>
			/// AppointmentDetailsChangeDateTimeButtonText (2131297953, no underscore) and
			/// AppointmentDetails_ChangeDateTime (2131297446) are distinct entries with
			/// near-identical names, so pick by exact identifier.
			/// </summary>
			public const int AppointmentDetailsChangeDateTimeButtonText = 2131297953;
			
			public const int AppointmentDetails_AddToCalendar = 2131297445;
			
			public const int AppointmentDetails_CalendAddError = 2131297451;
			
			public const int AppointmentDetails_CalendAddSuccess = 2131297452;
			
			public const int AppointmentDetails_CancelAppointment = 2131297448;
			
			/// <summary>
			/// CancelQuestion is 2131297655, outside the run 2131297443 to 2131297452 that holds
			/// the other AppointmentDetails_ entries; within that run, 2131297449 and 2131297450
			/// are RateIsMarked and RateQuality rather than appointment entries.
			/// </summary>
			public const int AppointmentDetails_CancelQuestion = 2131297655;
			
			public const int AppointmentDetails_ChangeDateTime = 2131297446;
			
			public const int AppointmentDetails_ChangeDepartament = 2131297447;
			
			public const int AppointmentDetails_DateTime = 2131297444;
			
			public const int AppointmentDetails_PageTitle = 2131297443;
			
			/// <summary>
			/// Appointment_History, _AddToCalendarNotForget, _Add and _TimeDesription take
			/// 2131297903 to 2131297906 in that value order, while Appointment_Comment is
			/// 2131297947, so the Appointment_ group is not one run.
			/// </summary>
			public const int Appointment_Add = 2131297905;
			
			public const int Appointment_AddToCalendarNotForget = 2131297904;
			
			public const int Appointment_Comment = 2131297947;
			
			public const int Appointment_History = 2131297903;
			
			public const int Appointment_TimeDesription = 2131297906;
			
			public const int Approve = 2131297179;
			
			public const int Approved = 2131296502;
			
			public const int Approving = 2131296716;
			
			public const int AreUWantToExit = 2131297697;
			
			public const int AttachFile = 2131297066;
			
			public const int AttachNotCompatible = 2131297067;
			
			public const int AttachUploadingError = 2131297068;
			
			public const int Attention = 2131297147;
			
			public const int Audit_Informer = 2131297984;
			
			/// <summary>
			/// Auth_Restriced (2131297999), Auth_NoOrgs (2131298000) and Auth_ServiceError
			/// (2131298001) are consecutive, with NoOrgs in the middle by value although it is
			/// written first.
			/// </summary>
			public const int Auth_NoOrgs = 2131298000;
			
			public const int Auth_Restriced = 2131297999;
			
			public const int Auth_ServiceError = 2131298001;
			
			public const int Authentication = 2131296353;
			
			public const int Authority = 2131296518;
			
			public const int AutoVerification_ChangeData = 2131296737;
			
			public const int AutoVerification_DataIsCorrect = 2131296736;
			
			public const int AutoVerification_DocumentInfoFormat = 2131296727;
			
			public const int AutoVerification_EverithingIsOk = 2131296740;
			
			/// <summary>
			/// The 17 AutoVerification_ constants fill 2131296724 through 2131296740 with no gaps,
			/// Header holding the lowest value and EverithingIsOk the highest. Their value order
			/// (Header, the two ErrorInfoBottom entries, the info formats, the Snils checks, then
			/// the Passport checks) differs from their alphabetical order, so iterate them by name
			/// rather than by value.
			/// </summary>
			public const int AutoVerification_Header = 2131296724;
			
			public const int AutoVerification_InProgressInfoFormat = 2131296728;
			
			public const int AutoVerification_InProgressInfoNoMoble = 2131296729;
			
			public const int AutoVerification_LeftButton = 2131296738;
			
			public const int AutoVerification_PassportCheck = 2131296733;
			
			public const int AutoVerification_PassportCheckError = 2131296734;
			
			public const int AutoVerification_PassportCheckErrorInfo = 2131296735;
			
			public const int AutoVerification_PassportErrorInfoBottom = 2131296725;
			
			public const int AutoVerification_RightButton = 2131296739;
			
			public const int AutoVerification_SnilsCheck = 2131296730;
			
			public const int AutoVerification_SnilsCheckError = 2131296731;
			
			public const int AutoVerification_SnilsCheckErrorInfo = 2131296732;
			
			public const int AutoVerification_SnilsErrorInfoBottom = 2131296726;
			
			public const int Back = 2131296593;
			
			public const int Banner_App_Redirection_Header = 2131298003;
			
			public const int Banner_App_Redirection_Text = 2131298004;
			
			public const int Banner_BetaRedirect_Header = 2131297256;
			
			public const int Banner_BetaRedirect_Text = 2131297257;
			
			public const int Banner_Connnection_Quality_Header = 2131297563;
			
			public const int Banner_Connnection_Quality_Text = 2131297564;
			
			public const int Banner_DontShowAnymore = 2131297196;
			
			public const int Banner_DrLicence_Header = 2131297250;
			
			public const int Banner_On_Statement_Header = 2131298005;
			
			public const int Banner_On_Statement_Text = 2131298006;
			
			public const int Banner_Payment_Header = 2131297254;
			
			public const int Banner_Payment_Text = 2131297255;
			
			public const int Banner_Support_Header = 2131297252;
			
			public const int Banner_Support_Text = 2131297253;
			
			public const int Banner_Text1 = 2131297197;
			
			public const int Banner_Text2 = 2131297198;
			
			/// <summary>
			/// Banner_Vehicles_Header is 2131297246 and Banner_Vehicles_Text is 2131297248, with
			/// InformerActualDate at 2131297247 between them, whereas Banner_Payment_Header and
			/// Banner_Payment_Text are 2131297254 and 2131297255; header and text pairs are not a
			/// fixed distance apart.
			/// </summary>
			public const int Banner_Vehicles_Header = 2131297246;
			
			public const int Banner_Vehicles_Text = 2131297248;
			
			public const int Banner_VerificationFailed = 2131297194;
			
			public const int Banners_AlreadySubscribed = 2131297702;
			
			/// <summary>
			/// Banners_StandartProfileFormat (2131297077) lies far from
			/// Banners_StandartProfileNewText1 and NewText2 (2131297209 and 2131297210); only the
			/// NewText pair is adjacent and numbered in name order.
			/// </summary>
			public const int Banners_StandartProfileFormat = 2131297077;
			
			public const int Banners_StandartProfileNewText1 = 2131297209;
			
			public const int Banners_StandartProfileNewText2 = 2131297210;
			
			/// <summary>
			/// Banners_Subscribe is 2131297707, while the unprefixed Subscribe further down is
			/// 2131297705 and Banners_WeNotifyWhenOk is 2131297706; these are three separate
			/// entries, so check which one a screen passes before changing any of them.
			/// </summary>
			public const int Banners_Subscribe = 2131297707;
			
			public const int Banners_SubscribeConfirmText = 2131297703;
			
			public const int Banners_SubscribeError = 2131297704;
			
			public const int Banners_WeNotifyWhenOk = 2131297706;
			
			/// <summary>
			/// BarcodeScannerText (2131297891) and BarcodeScannerTextDroid (2131297892) are
			/// distinct entries one apart; passing one where the other is meant compiles without
			/// complaint because both are ints.
			/// </summary>
			public const int BarcodeScannerText = 2131297891;
			
			public const int BarcodeScannerTextDroid = 2131297892;
			
			public const int BaseCatalogDepartment_AddressCopied = 2131297520;
			
			/// <summary>
			/// BaseCatalogDepartment_CantParseAddress is 2131297518, but AddressCopied,
			/// CantParseEmail, CantParsePhone and PhoneCopied run 2131297520 to 2131297523;
			/// 2131297519 between them is CatalogDepartments_NoSubdepartments.
			/// </summary>
			public const int BaseCatalogDepartment_CantParseAddress = 2131297518;
			
			public const int BaseCatalogDepartment_CantParseEmail = 2131297521;
			
			public const int BaseCatalogDepartment_CantParsePhone = 2131297522;
			
			public const int BaseCatalogDepartment_PhoneCopied = 2131297523;
			
			public const int BcIssuedBy = 2131297864;
			
			public const int BeginDateErr = 2131297097;
			
			/// <summary>
			/// Bill (2131296675), Pay (2131296676), GetTicket (2131296677), BillCost (2131296678)
			/// and BillDate (2131296679) are consecutive even though their names scatter across the
			/// alphabet.
			/// </summary>
			public const int Bill = 2131296675;
			
			public const int BillCost = 2131296678;
			
			public const int BillCreationDate = 2131297620;
			
			public const int BillDate = 2131296679;
			
			public const int BillError_NoData = 2131297699;
			
			public const int BillGetQuittance = 2131297927;
			
			public const int BillHeader = 2131297151;
			
			public const int BillInfo = 2131297926;
			
			public const int BillOptions_Mir = 2131297679;
			
			public const int BillPhonePaySmsSended = 2131296766;
			
			public const int BillRegistrationAddressError = 2131296912;
			
			/// <summary>
			/// BillRequisites_PrivateDataSerialNumber (2131297823) and the unprefixed
			/// PrivateDataSerialNumber (2131297173) are different entries; the prefix decides which
			/// text is used.
			/// </summary>
			public const int BillRequisites_DataOfThePayer = 2131297824;
			
			public const int BillRequisites_GoToPay = 2131297825;
			
			public const int BillRequisites_PrivateDataSerialNumber = 2131297823;
			
			public const int BillUIN = 2131297651;
			
			public const int Bill_Base = 2131297258;
			
			/// <summary>
			/// Bill_ChooseMobileOp, Bill_ViaElectronicPayment and Bill_ViaCashPayment are
			/// 2131297100, 2131297101 and 2131297102; Electronic sits below Cash by value though it
			/// is written after it.
			/// </summary>
			public const int Bill_ChooseMobileOp = 2131297100;
			
			public const int Bill_ViaCashPayment = 2131297102;
			
			public const int Bill_ViaElectronicPayment = 2131297101;
			
			public const int Bills = 2131296588;
			
			public const int BirthYearShort = 2131296807;
			
			public const int Blocked = 2131298207;
			
			public const int BringToAnEnd = 2131296933;
			
			public const int ByList = 2131296723;
			
			/// <summary>
			/// Byte, Kilobyte and Megabyte are 2131296848, 2131296849 and 2131296850. A size
			/// formatter that adds a unit exponent to Byte would give Megabyte for exponent 2 with
			/// these values, but that relies on spacing nothing here guarantees; choosing among the
			/// three constants explicitly does not.
			/// </summary>
			public const int Byte = 2131296848;
			
			public const int Cabinet = 2131296538;
			
			/// <summary>
			/// Cancel (2131296560) and ToCancel (2131296561) are adjacent but separate entries, and
			/// Close is 2131296354, so three distinct dismiss labels exist and each call site
			/// decides which one it shows.
			/// </summary>
			public const int Cancel = 2131296560;
			
			public const int CarBrand = 2131296663;
			
			public const int CarNumber = 2131296649;
			
			/// <summary>
			/// CarNumberInfo, CarNumberInfoMessage, CarNumberInfoMessageFineDL and
			/// CarNumberLimitation are 2131297186 to 2131297189, while CarNumberInfoTitle is
			/// 2131297110, outside that run.
			/// </summary>
			public const int CarNumberInfo = 2131297186;
			
			public const int CarNumberInfoMessage = 2131297187;
			
			public const int CarNumberInfoMessageFineDL = 2131297188;
			
			public const int CarNumberInfoTitle = 2131297110;
			
			public const int CarNumberLimitation = 2131297189;
			
			public const int Catalog = 2131296964;
			
			public const int CatalogCategoryServices_NoRegionalServices = 2131297517;
			
			public const int CatalogCategoryServices_Popular = 2131297360;
			
			public const int CatalogCategoryServices_YourRegionServices = 2131297497;
			
			public const int CatalogDepartmentContactInfo_Autoinformator = 2131297508;
			
			public const int CatalogDepartmentContactInfo_Offices = 2131297506;
			
			public const int CatalogDepartmentContactInfo_Persons = 2131297505;
			
			public const int CatalogDepartmentLoadingError = 2131296604;
			
			/// <summary>
			/// CatalogDepartmentServices_NoServices is 2131297485; ContactInfo, Subdepts,
			/// Subdepts_Short and Subdepts_Short_wp run 2131297501 to 2131297504 in name order.
			/// </summary>
			public const int CatalogDepartmentServices_ContactInfo = 2131297501;
			
			public const int CatalogDepartmentServices_NoServices = 2131297485;
			
			public const int CatalogDepartmentServices_Subdepts = 2131297502;
			
			public const int CatalogDepartmentServices_Subdepts_Short = 2131297503;
			
			public const int CatalogDepartmentServices_Subdepts_Short_wp = 2131297504;
			
			public const int CatalogDepartments_CatOffline = 2131297000;
			
			public const int CatalogDepartments_CatOnline = 2131297001;
			
			/// <summary>
			/// CatalogDepartments_Categories is 2131297334 and Departments, RegionalDepartments and
			/// LocalDepartments are 2131297336, 2131297337 and 2131297338; the skipped 2131297335
			/// is SelectDate, and 2131297339 above them is MyRegion.
			/// </summary>
			public const int CatalogDepartments_Categories = 2131297334;
			
			public const int CatalogDepartments_Departments = 2131297336;
			
			public const int CatalogDepartments_LocalDepartments = 2131297338;
			
			public const int CatalogDepartments_NoRegionalDepartments = 2131297531;
			
			public const int CatalogDepartments_NoRegionalOrgStructures = 2131297532;
			
			public const int CatalogDepartments_NoSubdepartments = 2131297519;
			
			public const int CatalogDepartments_RegionalDepartments = 2131297337;
			
			public const int CatalogDownloading = 2131296606;
			
			public const int CatalogDownloadingError = 2131296607;
			
			public const int CatalogRegions_Autodetection = 2131297490;
			
			public const int CatalogRegions_DetectingRegions = 2131297489;
			
			public const int CatalogServiceLoadingError = 2131296605;
			
			/// <summary>
			/// The four CatalogSubserviceView_…IsEmpty entries run 2131297524 to 2131297527 in name
			/// order (Additionally, Contacts, Description, Documents), one of the few groups whose
			/// value order matches the order they are written in.
			/// </summary>
			public const int CatalogSubserviceView_AdditionallyIsEmpty = 2131297524;
			
			public const int CatalogSubserviceView_ContactsIsEmpty = 2131297525;
			
			public const int CatalogSubserviceView_DescriptionIsEmpty = 2131297526;
			
			public const int CatalogSubserviceView_DocumentsIsEmpty = 2131297527;
			
			public const int Categories = 2131296440;
			
			public const int Category = 2131296441;
			
			public const int Caution = 2131296565;
			
			public const int CertificationCentersTutorialTitle = 2131297991;
			
			public const int Change = 2131297302;
			
			public const int ChangeOrganization = 2131298194;
			
			public const int ChangeStatusOfPayments = 2131296494;
			
			public const int ChangeStatusOfRequest = 2131296495;
			
			public const int Charge = 2131297027;
			
			public const int Check = 2131296660;
			
			public const int CheckAndPayFines = 2131297165;
			
			public const int CheckFieldIsValid = 2131296566;
			
			public const int Check_Results = 2131298023;
			
			/// <summary>
			/// ChildDetails_Patronymic (2131297919) and Profile_ChildPatronymic (2131297888) are
			/// two entries for similar labels; each screen reads whichever constant it names.
			/// </summary>
			public const int ChildDetails_Patronymic = 2131297919;
			
			public const int ChildGoToMapText = 2131297887;
			
			public const int ChildIssuedDateBeforeBirth_Alert = 2131297918;
			
			public const int ChooseFromGallery = 2131297890;
			
			public const int ChooseOrganisaztionHint = 2131298229;
			
			/// <summary>
			/// ChooseOrganization_ChooseAnother is 2131297826, while ChooseOrganization_TableHeader
			/// through _OGRN run 2131297956 to 2131297960, followed by Organization_FullName and
			/// Organization_OGRN at 2131297961 and 2131297962. ChooseOrganization_OGRN,
			/// Organization_OGRN and Ogrn_Title (2131298118) are three different IDs.
			/// </summary>
			public const int ChooseOrganization_ChooseAnother = 2131297826;
			
			public const int ChooseOrganization_GosuslugiForClients = 2131297957;
			
			public const int ChooseOrganization_HowToAddNewOrganization = 2131297958;
			
			public const int ChooseOrganization_OGRN = 2131297960;
			
			public const int ChooseOrganization_TableHeader = 2131297956;
			
			public const int ChooseOrganization_Title = 2131297959;
			
			public const int ChooseTypeServiceProvision = 2131296529;
			
			public const int ClearPincode = 2131296673;
			
			public const int Close = 2131296354;
			
			public const int Closed = 2131296489;
			
			public const int CodeFromSms_VerificationContactInfoView = 2131298244;
			
			public const int Coming = 2131296503;
			
			public const int Comission = 2131297138;
			
			/// <summary>
			/// CommunicationQuality and its _InfoHeader, _InfoText and _PageTitle entries are
			/// 2131297344 to 2131297347 in that order, the unprefixed name holding the lowest
			/// value.
			/// </summary>
			public const int CommunicationQuality = 2131297344;
			
			public const int CommunicationQuality_InfoHeader = 2131297345;
			
			public const int CommunicationQuality_InfoText = 2131297346;
			
			public const int CommunicationQuality_PageTitle = 2131297347;
			
			public const int Complain_Question = 2131297882;
			
			public const int Complain_Question_Droid = 2131297883;
			
			public const int Complain_Text = 2131297881;
			
			public const int Complaint = 2131296967;
			
			public const int ConfidentialityPolitic = 2131296852;
			
			/// <summary>
			/// ContactDetailDecor_AddEmail and _AddMobile are 2131297461 and 2131297462, but
			/// NoMobile (2131297463) comes before NoEmail (2131297464), and Confirmed is
			/// 2131297465; Email and Mobile do not alternate consistently, so pair them by name.
			/// </summary>
			public const int ContactDetailDecor_AddEmail = 2131297461;
			
			public const int ContactDetailDecor_AddMobile = 2131297462;
			
			public const int ContactDetailDecor_Confirmed = 2131297465;
			
			public const int ContactDetailDecor_NoEmail = 2131297464;
			
			public const int ContactDetailDecor_NoMobile = 2131297463;
			
			public const int ContactPhone = 2131297512;
			
			public const int ContactToSupport = 2131297792;
			
			public const int ContactWithUs = 2131296669;
			
			public const int Contacts = 2131296608;
			
			public const int Contacts_AddAddressAlert = 2131297208;
			
			public const int Contacts_AdrString = 2131296918;
			
			public const int Contacts_AdrTitile = 2131296919;
			
			public const int Contacts_NoWeltelinAlert = 2131297530;
			
			public const int Contacts_SaveErrorHeader = 2131296870;
			
			public const int Contacts_SaveErrorText = 2131296871;
			
			public const int Continue = 2131296355;
			
			/// <summary>
			/// Copy (2131297516) and copy (2131298225) differ only in case; C# identifiers are
			/// case-sensitive, so both exist side by side and refer to different resources.
			/// </summary>
			public const int Copy = 2131297516;
			
			public const int CopyCount = 2131296643;
			
			public const int Create = 2131296930;
			
			/// <summary>
			/// CreateAccount (2131298201), CreateSoleProprietorAccount (2131298198) and
			/// CreateIPAccount (2131298204) are three separate entries; INN (2131298202) and OGRNIP
			/// (2131298203) fall between CreateAccount and CreateIPAccount.
			/// </summary>
			public const int CreateAccount = 2131298201;
			
			public const int CreateIPAccount = 2131298204;
			
			public const int CreateSoleProprietorAccount = 2131298198;
			
			public const int CurrentMeterReading = 2131296949;
			
			public const int CustomEnviromentSettings = 2131297993;
			
			public const int CyrillicLetters = 2131297865;
			
			/// <summary>
			/// DaData_NoRightOption through DaData_WhyUneedZip occupy 2131297603 to 2131297607
			/// (NoRightOption, SetAddressManual, FullAddressHint, ZipcodeTitle, WhyUneedZip),
			/// whereas IndexNotConfirmedDesc and IndexConfirmedDesc are 2131297656 and 2131297657,
			/// with the Not… form lower.
			/// </summary>
			public const int DaData_FullAddressHint = 2131297605;
			
			public const int DaData_IndexConfirmedDesc = 2131297657;
			
			public const int DaData_IndexNotConfirmedDesc = 2131297656;
			
			public const int DaData_NoRightOption = 2131297603;
			
			public const int DaData_SetAddressManual = 2131297604;
			
			public const int DaData_WhyUneedZip = 2131297607;
			
			public const int DaData_ZipcodeTitle = 2131297606;
			
			/// <summary>
			/// The eight Dashboard_ entries fill 2131297728 to 2131297735, starting with NoFeeds
			/// and ending with GotoOrder; RegionNotDefined (2131297733) is valued just below
			/// RegionDefined (2131297734).
			/// </summary>
			public const int Dashboard_AllFeeds = 2131297730;
			
			public const int Dashboard_AllQuestions = 2131297732;
			
			public const int Dashboard_AllServices = 2131297731;
			
			public const int Dashboard_GotoOrder = 2131297735;
			
			public const int Dashboard_NoFeeds = 2131297728;
			
			public const int Dashboard_NoServices = 2131297729;
			
			public const int Dashboard_RegionDefined = 2131297734;
			
			public const int Dashboard_RegionNotDefined = 2131297733;
			
			public const int Data = 2131298021;
			
			public const int DataError = 2131298015;
			
			public const int Date = 2131296969;
			
			public const int DateAndTimeOfEvent = 2131296539;
			
			public const int DateFines = 2131297122;
			
			public const int DateMoreToday = 2131297098;
			
			public const int DebtFilterTitle = 2131297238;
			
			public const int DebtFsspFilter = 2131297240;
			
			public const int DebtPaymentError = 2131297262;
			
			public const int DebtPaymentProcessing = 2131297263;
			
			public const int Debts = 2131297223;
			
			public const int DebtsDetailsTaxPaymentWarningInfo = 2131297343;
			
			public const int DebtsFilterAll = 2131297591;
			
			/// <summary>
			/// DebtsZendatraFilter is written before DebtsShort, so fields here are not in strict
			/// alphabetical order; search by identifier rather than relying on position to find a
			/// constant.
			/// </summary>
			public const int DebtsZendatraFilter = 2131297242;
			
			public const int DebtsShort = 2131297925;
			
			/// <summary>
			/// The six DebtsStatusBar… entries run 2131297277 (Error) to 2131297282 (Updating) in
			/// name order; the DebtsTaxPaymentWarningInfo pair written after them is 2131297341 and
			/// 2131297342.
			/// </summary>
			public const int DebtsStatusBarError = 2131297277;
			
			public const int DebtsStatusBarFiveMin = 2131297278;
			
			public const int DebtsStatusBarRecent = 2131297279;
			
			public const int DebtsStatusBarUpdateDate = 2131297280;
			
			public const int DebtsStatusBarUpdateTime = 2131297281;
			
			public const int DebtsStatusBarUpdating = 2131297282;
			
			public const int DebtsTaxPaymentWarningInfo = 2131297341;
			
			public const int DebtsTaxPaymentWarningInfoWinPhone = 2131297342;
			
			public const int Debts_AccrualDate = 2131297233;
			
			public const int Debts_Address = 2131297237;
			
			public const int Debts_Alert = 2131297236;
			
			/// <summary>
			/// Debts_DiscountBannerText, Description, DescriptionTitle and DescriptionSubtitle are
			/// 2131297476 to 2131297479; DescriptionTitle precedes DescriptionSubtitle by value
			/// although it is written after it.
			/// </summary>
			public const int Debts_DiscountBannerText = 2131297476;
			
			public const int Debts_DiscountDescription = 2131297477;
			
			public const int Debts_DiscountDescriptionSubtitle = 2131297479;
			
			public const int Debts_DiscountDescriptionTitle = 2131297478;
			
			public const int Debts_ExistCarsNoLicense = 2131297226;
			
			public const int Debts_ExistLicenseNoCars = 2131297227;
			
			public const int Debts_FsspRiseDoc = 2131297529;
			
			public const int Debts_Help = 2131297230;
			
			public const int Debts_Inspection = 2131297234;
			
			public const int Debts_NoDebts = 2131297225;
			
			/// <summary>
			/// Debts_NoGIBDD_Debts (2131298035) and Debts_NoGibddDebts (2131297224) differ only in
			/// case and underscores and are 811 apart; they are separate resources, so confirm the
			/// exact spelling a screen uses.
			/// </summary>
			public const int Debts_NoGIBDD_Debts = 2131298035;
			
			public const int Debts_NoGibddDebts = 2131297224;
			
			public const int Debts_NoInn = 2131297228;
			
			public const int Debts_NoLicenseNoCars = 2131297229;
			
			public const int Debts_PaymentClaim = 2131297232;
			
			public const int Debts_Phone = 2131297235;
			
			public const int Debts_UnableToPay = 2131297359;
			
			public const int Declined = 2131296504;
			
			public const int DeclinedEvents = 2131296530;
			
			public const int Deeplink = 2131297156;
			
			/// <summary>
			/// Deeplink_NavigationFailed (2131297790) and Deeplink_NavigationProcess (2131297791)
			/// are adjacent, while the unprefixed Deeplink is 2131297156.
			/// </summary>
			public const int Deeplink_NavigationFailed = 2131297790;
			
			public const int Deeplink_NavigationProcess = 2131297791;
			
			public const int DefaultImageName = 2131296765;
			
			public const int Delete = 2131296486;
			
			public const int DeleteCardMessage = 2131297130;
			
			public const int DeleteCatalog = 2131296596;
			
			public const int DeleteCatalogDialog = 2131296601;
			
			public const int DeleteDocument = 2131297851;
			
			public const int DeleteDraft = 2131297320;
			
			public const int Deleting = 2131296911;
			
			public const int DemandS = 2131297010;
			
			/// <summary>
			/// Department (2131296540) and Department2 (2131296541) are adjacent, but a trailing
			/// digit is only part of an identifier: PersonalData2 is 2131297202 while PersonalData
			/// is 2131296391, so numbered entries cannot be reached by adding to their unnumbered
			/// partner.
			/// </summary>
			public const int Department = 2131296540;
			
			public const int Department2 = 2131296541;
			
			public const int DepartmentEmptyServices = 2131297005;
			
			public const int DepartmentsByYourRegion = 2131297500;
			
			public const int Description = 2131296609;
			
			public const int DescriptionColon = 2131296645;
			
			public const int Detailed = 2131296611;
			
			public const int Details = 2131296534;
			
			public const int DigitalServices = 2131296524;
			
			public const int Director = 2131297507;
			
			public const int Disclaimer = 2131296892;
			
			public const int DoAnswer = 2131296579;
			
			public const int DoEqueue = 2131297779;
			
			public const int DoEqueueOnEpgu = 2131297781;
			
			public const int DoRate = 2131297442;
			
			public const int DocCopiesNumber = 2131296629;
			
			public const int DocDescription = 2131296630;
			
			public const int DocRequired = 2131296631;
			
			public const int DocResulting = 2131296633;
			
			public const int DocType = 2131296632;
			
			public const int DocsForFeed = 2131296619;
			
			public const int DocsResult = 2131296620;
			
			public const int Document = 2131297105;
			
			/// <summary>
			/// DocumentDecor_AllFieldsReqired, DatesMisfit and DlWrongNumber are 2131297107 to
			/// 2131297109, but DlWrongSeries is 2131297111; the skipped 2131297110 is
			/// CarNumberInfoTitle.
			/// </summary>
			public const int DocumentDecor_AllFieldsReqired = 2131297107;
			
			public const int DocumentDecor_DatesMisfit = 2131297108;
			
			public const int DocumentDecor_DlWrongNumber = 2131297109;
			
			public const int DocumentDecor_DlWrongSeries = 2131297111;
			
			public const int Documents = 2131296610;
			
			/// <summary>
			/// Documents_ConfirmDeleteFormat (2131297084) and ConfirmDeleteDriverLicense
			/// (2131297085) are adjacent and ConfirmSaveFormat is 2131297089, while the
			/// per-document confirmations are spread out: MedicalInsurance 2131297853,
			/// ForeignPassport 2131297857, MilitaryId 2131297858, BirthCertificate 2131297866 and
			/// ChildInfo 2131297873.
			/// </summary>
			public const int Documents_ConfirmDeleteBirthCertificate = 2131297866;
			
			public const int Documents_ConfirmDeleteChildInfo = 2131297873;
			
			public const int Documents_ConfirmDeleteDriverLicense = 2131297085;
			
			public const int Documents_ConfirmDeleteForeignPassport = 2131297857;
			
			public const int Documents_ConfirmDeleteFormat = 2131297084;
			
			public const int Documents_ConfirmDeleteMedicalInsurance = 2131297853;
			
			public const int Documents_ConfirmDeleteMilitaryId = 2131297858;
			
			public const int Documents_ConfirmSaveFormat = 2131297089;
			
			public const int DoneRegistration = 2131296356;
			
			public const int Download = 2131296891;
			
			public const int DownloadCatalog = 2131296597;
			
			public const int DownloadMore = 2131296598;
			
			public const int Download_App = 2131298174;
			
			/// <summary>
			/// Draft is 2131296573 and Drafts 2131296572, so the plural has the lower value; both
			/// sit next to NewOrder (2131296570) and InProcess (2131296571).
			/// </summary>
			public const int Draft = 2131296573;
			
			public const int Drafts = 2131296572;
			
			public const int Driver = 2131297140;
			
			public const int DriverOwner = 2131296650;
			
			public const int DrivingLicenseNumber = 2131296651;
			
			public const int Dsbld = 2131297494;
			
			public const int Duty = 2131297557;
			
			public const int DutyInfoBody = 2131297104;
			
			public const int DutyInfoDroid = 2131297700;
			
			public const int DutyInfoHeader = 2131297103;
			
			public const int Edit = 2131296514;
			
			public const int EditPersonalData = 2131296436;
			
			/// <summary>
			/// The seven EditPersonalDataInfo_ entries fill 2131297313 to 2131297319, from
			/// PageTitle through Text1, Text1Highlight, Text2, Text3 and Text3Highlight to
			/// GoToProfile, so the value order follows the text order of the page rather than the
			/// alphabet.
			/// </summary>
			public const int EditPersonalDataInfo_GoToProfile = 2131297319;
			
			public const int EditPersonalDataInfo_PageTitle = 2131297313;
			
			public const int EditPersonalDataInfo_Text1 = 2131297314;
			
			public const int EditPersonalDataInfo_Text1Highlight = 2131297315;
			
			public const int EditPersonalDataInfo_Text2 = 2131297316;
			
			public const int EditPersonalDataInfo_Text3 = 2131297317;
			
			public const int EditPersonalDataInfo_Text3Highlight = 2131297318;
			
			/// <summary>
			/// Written as one, three, two, these three entries are valued one 2131297329, two
			/// 2131297330, three 2131297331, so the value order is the natural counting order, not
			/// the order in which they appear.
			/// </summary>
			public const int EditPersonalData_one_WP = 2131297329;
			
			public const int EditPersonalData_three_WP = 2131297331;
			
			public const int EditPersonalData_two_WP = 2131297330;
			
			public const int EditRights = 2131298195;
			
			public const int EditText_AllSymbols = 2131297950;
			
			/// <summary>
			/// Email (2131296515), EmailEn (2131296520) and EmailEnLower (2131296521) are three
			/// distinct entries; the En and EnLower pair is adjacent, and PushEn and SMS follow at
			/// 2131296522 and 2131296523.
			/// </summary>
			public const int Email = 2131296515;
			
			public const int EmailEn = 2131296520;
			
			public const int EmailEnLower = 2131296521;
			
			public const int EmailHint = 2131296358;
			
			/// <summary>
			/// The Email_ entries scatter: Unconfirmed_Title and Confirmed_Title are 2131298120 and
			/// 2131298121, Unconfirmed_Help and Not_Help 2131298124 and 2131298125, the Edit and
			/// Hint entries 2131298136 to 2131298139, then Already_Reg_Dlg_Content and
			/// Error_Dlg_Content 2131298141 and 2131298142, with Error_Dlg_Title at 2131298140
			/// between.
			/// </summary>
			public const int Email_Already_Reg_Dlg_Content = 2131298141;
			
			public const int Email_Confirmed_Title = 2131298121;
			
			public const int Email_Edit_Title = 2131298136;
			
			public const int Email_Error_Dlg_Content = 2131298142;
			
			public const int Email_Hint_Add = 2131298137;
			
			public const int Email_Hint_Unconfirmed = 2131298139;
			
			public const int Email_Hint_Verifying = 2131298138;
			
			public const int Email_NoEmailDisclaimer = 2131296462;
			
			public const int Email_Not_Help = 2131298125;
			
			public const int Email_Unconfirmed_Help = 2131298124;
			
			public const int Email_Unconfirmed_Title = 2131298120;
			
			/// <summary>
			/// EmployeeListFilterHint, FilterAll, FilterPowerOfAttorney and FilterPowerOfAttorneyNo
			/// are 2131298208 to 2131298211, the Hint holding the lowest value even though it is
			/// written second.
			/// </summary>
			public const int EmployeeListFilterAll = 2131298209;
			
			public const int EmployeeListFilterHint = 2131298208;
			
			public const int EmployeeListFilterPowerOfAttorney = 2131298210;
			
			public const int EmployeeListFilterPowerOfAttorneyNo = 2131298211;
			
			/// <summary>
			/// Employee_Founded_Template and Employee_Total are 2131298126 and 2131298127, matched
			/// by Vehicle_Founded_Template and Vehicle_Total at 2131298128 and 2131298129, then
			/// Employee_List_Title and Vehicle_List_Title at 2131298130 and 2131298131; the
			/// employee and vehicle lists use parallel but distinct IDs.
			/// </summary>
			public const int Employee_Founded_Template = 2131298126;
			
			public const int Employee_List_Title = 2131298130;
			
			public const int Employee_Total = 2131298127;
			
			public const int EmptyContacts = 2131297127;
			
			public const int EmptyFieldErrorMessage = 2131296555;
			
			public const int EmptyFinesMessage = 2131297017;
			
			public const int EmptyPaymentsMessage = 2131297026;
			
			public const int Enable = 2131297493;
			
			public const int EndDateErr = 2131297099;
			
			public const int Enter = 2131296359;
			
			public const int EnterManually = 2131297650;
			
			public const int EnterMessageText = 2131296671;
			
			public const int EnterPincode = 2131296360;
			
			public const int EnterRegion = 2131297727;
			
			public const int EnterUserPincode = 2131296361;
			
			public const int EnterUserPincode2 = 2131296362;
			
			public const int EnterYourInnEdit = 2131297191;
			
			/// <summary>
			/// Several general error entries exist under different names: Error (2131296752),
			/// Error_Dlg_Title (2131298140), DataError (2131298015), ServiceError (2131296793),
			/// NetworkError (2131296547) and ApiError (2131296666). Each is a separate ID, so the
			/// text a dialog shows depends on the constant passed.
			/// </summary>
			public const int Error = 2131296752;
			
			public const int ErrorFromService = 2131297456;
			
			public const int ErrorImageChoose = 2131296753;
			
			public const int Error_Dlg_Title = 2131298140;
			
			public const int Error_SavingData = 2131297088;
			
			public const int EventByTheme = 2131296542;
			
			public const int Events = 2131296505;
			
			public const int Exit = 2131296509;
			
			public const int Exit_Business = 2131298034;
			
			public const int ExpertsCommentary = 2131296613;
			
			public const int ExpireDate = 2131296947;
			
			public const int ExpireDateIfExists = 2131297850;
			
			/// <summary>
			/// Expired_Statute_Discription (2131297709) and Expired_Statute_Title (2131297712) are
			/// three apart; SelectRegionService and PayByQuitance hold 2131297710 and 2131297711
			/// between them.
			/// </summary>
			public const int Expired_Statute_Discription = 2131297709;
			
			public const int Expired_Statute_Title = 2131297712;
			
			public const int FIO = 2131296357;
			
			public const int Faq_Title = 2131297726;
			
			public const int Fax = 2131297515;
			
			public const int FedOrgStructures = 2131296922;
			
			public const int Feed = 2131296363;
			
			public const int FeedBack = 2131296847;
			
			/// <summary>
			/// FeedBannerHeader_GepsOnlineDelivery, _GepsUserLevel1 and _WriteToSupport are
			/// 2131297770 to 2131297772, and the FeedBannerText_ entries follow from 2131297773 to
			/// 2131297777. Text_WriteToSupport (2131297776) comes before Text_HasUnpaidDebts
			/// (2131297777) by value although it is written after it.
			/// </summary>
			public const int FeedBannerHeader_GepsOnlineDelivery = 2131297770;
			
			public const int FeedBannerHeader_GepsUserLevel1 = 2131297771;
			
			public const int FeedBannerHeader_WriteToSupport = 2131297772;
			
			public const int FeedBannerText_GepsOnlineDelivery = 2131297773;
			
			public const int FeedBannerText_GepsUserLevel0 = 2131297774;
			
			public const int FeedBannerText_GepsUserLevel1 = 2131297775;
			
			public const int FeedBannerText_HasUnpaidDebts = 2131297777;
			
			public const int FeedBannerText_WriteToSupport = 2131297776;
			
			/// <summary>
			/// FeedGeps_PostRussia, Appeal, Treatment and Message are 2131297682 to 2131297685,
			/// with FeedSupport and FeedUnableToDelete just below at 2131297680 and 2131297681.
			/// </summary>
			public const int FeedGeps_Appeal = 2131297683;
			
			public const int FeedGeps_Message = 2131297685;
			
			public const int FeedGeps_PostRussia = 2131297682;
			
			public const int FeedGeps_Treatment = 2131297684;
			
			public const int FeedOptions = 2131296493;
			
			public const int FeedSupport = 2131297680;
			
			public const int FeedUnableToDelete = 2131297681;
			
			public const int Feed_AllEvents = 2131297375;
			
			public const int Feed_AppointmentNoData = 2131297979;
			
			public const int Feed_Author = 2131297992;
			
			public const int Feed_BeforeDateFormat = 2131297593;
			
			public const int Feed_ByRequestFromFormat = 2131297594;
			
			public const int Feed_CalendarEvent = 2131297376;
			
			public const int Feed_DraftsNoData = 2131297978;
			
			public const int Feed_Equeue = 2131297380;
			
			/// <summary>
			/// The nine Feed_…NoData entries and the Feed_Geps… status entries share the run
			/// 2131297972 to 2131297980: FeedbackNoData 2131297972, GepsUserLevel0 2131297973,
			/// GepsUserLevel1 2131297974, GepsOnlineDelivery 2131297975, then GepsNoData,
			/// PaymentNoData, DraftsNoData, AppointmentNoData and OrdersNoData.
			/// </summary>
			public const int Feed_FeedbackNoData = 2131297972;
			
			public const int Feed_FeedbackSubtitle = 2131297915;
			
			public const int Feed_GepsNoData = 2131297976;
			
			public const int Feed_GepsOnlineDelivery = 2131297975;
			
			public const int Feed_GepsUserLevel0 = 2131297973;
			
			public const int Feed_GepsUserLevel1 = 2131297974;
			
			public const int Feed_MarkAllConfirm = 2131297392;
			
			public const int Feed_MarkAllQuestion = 2131297391;
			
			public const int Feed_Orders = 2131297377;
			
			public const int Feed_OrdersNoData = 2131297980;
			
			public const int Feed_PaymentNoData = 2131297977;
			
			public const int Feed_Payments = 2131297379;
			
			public const int Feed_Show = 2131297715;
			
			/// <summary>
			/// Feed_StatusComplete through Feed_StatusReject are 2131297381 to 2131297384, but
			/// Feed_StatusWarn is 2131297481. A status mapping built as Complete + index would
			/// return 2131297385, Feed_YouHaveNoDrafts, for the fifth status, so list each status
			/// constant explicitly.
			/// </summary>
			public const int Feed_StatusComplete = 2131297381;
			
			public const int Feed_StatusEdit = 2131297382;
			
			public const int Feed_StatusExecuted = 2131297383;
			
			public const int Feed_StatusReject = 2131297384;
			
			public const int Feed_StatusWarn = 2131297481;
			
			public const int Feed_ThirdPartyOrganization = 2131297595;
			
			public const int Feed_Unread = 2131297378;
			
			/// <summary>
			/// The Feed_YouHaveNo… entries run Drafts 2131297385, Equeues 2131297386, Feedbacks
			/// 2131297387, Orders 2131297388, Payments 2131297389 and Feeds 2131297390; Feeds is
			/// last by value though it is written fourth.
			/// </summary>
			public const int Feed_YouHaveNoDrafts = 2131297385;
			
			public const int Feed_YouHaveNoEqueues = 2131297386;
			
			public const int Feed_YouHaveNoFeedbacks = 2131297387;
			
			public const int Feed_YouHaveNoFeeds = 2131297390;
			
			public const int Feed_YouHaveNoOrders = 2131297388;
			
			public const int Feed_YouHaveNoPayments = 2131297389;
			
			/// <summary>
			/// WeltelinSearchString (2131297480) falls between Debts_DiscountDescriptionSubtitle
			/// (2131297479) and Feed_StatusWarn (2131297481); its place among the Feed and File
			/// names follows neither its name nor its value.
			/// </summary>
			public const int WeltelinSearchString = 2131297480;
			
			/// <summary>
			/// FileSIze10MBError (2131296769) and FileSIze10MBErrorOneFile (2131297473) are far
			/// apart, so the single-file and general messages are separate resources and each call
			/// site chooses one.
			/// </summary>
			public const int FileSIze10MBError = 2131296769;
			
			public const int FileSIze10MBErrorOneFile = 2131297473;
			
			public const int Filter = 2131296574;
			
			public const int FindRegion = 2131296603;
			
			public const int FindService = 2131296364;
			
			public const int FineAct = 2131296664;
			
			public const int FineActFrom = 2131297239;
			
			public const int FineEmptyGroupMessage = 2131297284;
			
			public const int FineEmptyVuGroupMessage = 2131297285;
			
			public const int FineOffenseCodeFormat = 2131297243;
			
			public const int FineTitle = 2131296656;
			
			public const int FinesDept = 2131297123;
			
			public const int FirstName = 2131296365;
			
			/// <summary>
			/// FirstUsage_Massage_1 to _4 are 2131296853 to 2131296856 and FirstUsage_Title_1 to _4
			/// are 2131296857 to 2131296860, so with these values Title_n equals Massage_n + 4 (for
			/// n = 2: 2131296854 + 4 = 2131296858); a paged walkthrough is safer with two explicit
			/// arrays than with that offset.
			/// </summary>
			public const int FirstUsage_Massage_1 = 2131296853;
			
			public const int FirstUsage_Massage_2 = 2131296854;
			
			public const int FirstUsage_Massage_3 = 2131296855;
			
			public const int FirstUsage_Massage_4 = 2131296856;
			
			public const int FirstUsage_Title_1 = 2131296857;
			
			public const int FirstUsage_Title_2 = 2131296858;
			
			public const int FirstUsage_Title_3 = 2131296859;
			
			public const int FirstUsage_Title_4 = 2131296860;
			
			/// <summary>
			/// ZendatraInformerDebt and ZendatraInformerOk are 2131297212 and 2131297213, followed
			/// by GibddInformerDebt and GibddInformerOk at 2131297214 and 2131297215, so each
			/// informer's Ok entry is one above its Debt entry with these values;
			/// InformerLastUpdateFormat sits just below at 2131297211.
			/// </summary>
			public const int Zendatra = 2131297152;
			
			public const int ZendatraInformerDebt = 2131297212;
			
			public const int ZendatraInformerOk = 2131297213;
			
			public const int ForPaid = 2131296654;
			
			public const int ForegnDocument = 2131297106;
			
			public const int ForeignPassport_CheckHint = 2131297861;
			
			/// <summary>
			/// ForeignPassport_ExpireDate, IssuedBy and CheckHint are 2131297859 to 2131297861,
			/// continuing into MilitaryIssuedBy (2131297862), ActNumber (2131297863) and BcIssuedBy
			/// (2131297864), so the document-detail labels form one run across several prefixes.
			/// </summary>
			public const int ForeignPassport_ExpireDate = 2131297859;
			
			public const int ForeignPassport_IssuedBy = 2131297860;
			
			/// <summary>
			/// FormFinish_Header through FormFinish_ThankYouTextWithoutId are 2131296901 to
			/// 2131296906, but ShareButtonText is 2131296943, outside that run.
			/// </summary>
			public const int FormFinish_Header = 2131296901;
			
			public const int FormFinish_ResultInfo = 2131296902;
			
			public const int FormFinish_ShareButtonText = 2131296943;
			
			public const int FormFinish_ShareText = 2131296903;
			
			public const int FormFinish_SurveyButtonText = 2131296904;
			
			public const int FormFinish_ThankYouTextFormat = 2131296905;
			
			public const int FormFinish_ThankYouTextWithoutId = 2131296906;
			
			public const int FormSubmitError = 2131297069;
			
			public const int FormSubmitting = 2131297063;
			
			public const int FormationOfPayment = 2131297822;
			
			public const int Frgu = 2131296670;
			
			public const int FrguDownloadingWarning = 2131297025;
			
			public const int FrguSearchEmptyMessage = 2131296861;
			
			public const int From = 2131297090;
			
			public const int Fssp = 2131297153;
			
			public const int FullFIO = 2131296750;
			
			public const int FullServiceInformation = 2131296531;
			
			public const int Gender = 2131296516;
			
			/// <summary>
			/// GenderFemale (2131296789) is valued below GenderMale (2131296790), while the labels
			/// Gender (2131296516) and Profile_Gender (2131297878) are separate entries.
			/// </summary>
			public const int GenderFemale = 2131296789;
			
			public const int GenderMale = 2131296790;
			
			public const int GepsDelivery_BtText_HasSetUp = 2131297042;
			
			public const int GepsDelivery_BtText_ToSetUp = 2131297043;
			
			/// <summary>
			/// GepsFolderName_Deleted, Draft, Inbox and Outbox are 2131297044 to 2131297047 in name
			/// order, with GepsFolder_Folders at 2131297048; a folder enum mapped by position must
			/// follow this order, not the order a user sees.
			/// </summary>
			public const int GepsFolderName_Deleted = 2131297044;
			
			public const int GepsFolderName_Draft = 2131297045;
			
			public const int GepsFolderName_Inbox = 2131297046;
			
			public const int GepsFolderName_Outbox = 2131297047;
			
			public const int GepsFolder_Folders = 2131297048;
			
			public const int GepsList_AllLettersShown = 2131297056;
			
			public const int GepsList_ArchivedHeader = 2131297029;
			
			public const int GepsList_DraftDeletedIrreversibly = 2131297125;
			
			public const int GepsList_DraftWillBeDeleted = 2131297126;
			
			public const int GepsList_GoBackToActual = 2131297035;
			
			public const int GepsList_GoBackToMenu = 2131297036;
			
			public const int GepsList_Header = 2131297037;
			
			public const int GepsList_Level1Alert = 2131297365;
			
			public const int GepsList_Level2Alert = 2131297366;
			
			public const int GepsList_LoadMoreText = 2131297057;
			
			public const int GepsList_MovedToDeleted = 2131297052;
			
			public const int GepsList_MovedToFormat = 2131297054;
			
			public const int GepsList_MovedToInbox = 2131297053;
			
			public const int GepsList_NoDeletedLetters = 2131297034;
			
			public const int GepsList_NoDrafts = 2131297033;
			
			/// <summary>
			/// The per-folder empty messages are NoInboxLetters 2131297030, NoOutboxLetters
			/// 2131297032, NoDrafts 2131297033 and NoDeletedLetters 2131297034, with
			/// GepsList_UnsuccessSearch at 2131297031 between; the general NoLetters is 2131297050.
			/// </summary>
			public const int GepsList_NoInboxLetters = 2131297030;
			
			public const int GepsList_NoLetters = 2131297050;
			
			public const int GepsList_NoOutboxLetters = 2131297032;
			
			public const int GepsList_OnlineGepsBannerText = 2131297367;
			
			public const int GepsList_UnsuccessSearch = 2131297031;
			
			public const int GepsList_WannaMoveToFormat = 2131297055;
			
			/// <summary>
			/// GepsMessageDetails_NextMes and PrevMes are 2131297078 and 2131297079, and their _WP
			/// forms are 2131297080 and 2131297081, each two above its plain form; Return_WP is
			/// 2131297082 with no plain form beside it.
			/// </summary>
			public const int GepsMessageDetails_NextMes = 2131297078;
			
			public const int GepsMessageDetails_NextMes_WP = 2131297080;
			
			public const int GepsMessageDetails_PrevMes = 2131297079;
			
			public const int GepsMessageDetails_PrevMes_WP = 2131297081;
			
			public const int GepsMessageDetails_Return_WP = 2131297082;
			
			public const int GepsSearchEmptyMessage = 2131296862;
			
			public const int GepsVerificationFailed = 2131297355;
			
			public const int GepsVerificationInProgress = 2131297354;
			
			public const int GetService = 2131296552;
			
			public const int GetServiceOnEpgu = 2131297780;
			
			public const int GetTicket = 2131296677;
			
			public const int Gibdd = 2131297154;
			
			public const int GibddFine = 2131296655;
			
			public const int GibddFineDetailsNoAccurualIdSubTitle = 2131297148;
			
			public const int GibddFineDetailsNoAccurualIdText = 2131297149;
			
			public const int GibddFineDetailsOverdueStatusText = 2131297150;
			
			/// <summary>
			/// GibddFineDetailsView_FAQ and Details are 2131297764 and 2131297765,
			/// InformationAboutPayment 2131297767 and FinesDept 2131297769, with Show (2131297766)
			/// and GosAndStsNumber (2131297768) between; HowAppealGibddFines (2131297783) is valued
			/// before HowAppealFines (2131297784).
			/// </summary>
			public const int GibddFineDetailsView_Details = 2131297765;
			
			public const int GibddFineDetailsView_FAQ = 2131297764;
			
			public const int GibddFineDetailsView_FinesDept = 2131297769;
			
			public const int GibddFineDetailsView_HowAppealFines = 2131297784;
			
			public const int GibddFineDetailsView_HowAppealGibddFines = 2131297783;
			
			public const int GibddFineDetailsView_InformationAboutPayment = 2131297767;
			
			public const int GibddFineDetailsView_PaymentDisclaimer = 2131297788;
			
			/// <summary>
			/// GibddFineDetails_IsImpossibleToPay, _IsImpossibleToPayServiceUnavailable and
			/// _IsRequisitesIsNotCorrect are 2131297921 to 2131297923, adjacent to GosuslugiHelp
			/// (2131297920) and Surcharges (2131297924).
			/// </summary>
			public const int GibddFineDetails_IsImpossibleToPay = 2131297921;
			
			public const int GibddFineDetails_IsImpossibleToPayServiceUnavailable = 2131297922;
			
			public const int GibddFineDetails_IsRequisitesIsNotCorrect = 2131297923;
			
			public const int GibddFineFetailGisGmpDownBannerText = 2131297952;
			
			public const int GibddFineViolationReason_OffenseClause = 2131297789;
			
			public const int GibddFines = 2131296652;
			
			public const int GibddFinesEmptyMessage = 2131296863;
			
			public const int GibddFinesEmptyResults = 2131297002;
			
			public const int GibddFinesForPaidEmptyMessage = 2131297144;
			
			public const int GibddFinesPaidEmptyMessape = 2131297145;
			
			public const int GibddFinesRequest_CarListName = 2131296787;
			
			public const int GibddFinesRequest_EqualSorFormat = 2131297163;
			
			public const int GibddFinesRequest_RegCert = 2131296788;
			
			public const int GibddFinesRequest_ValidAlert1 = 2131296910;
			
			public const int GibddInformerDebt = 2131297214;
			
			public const int GibddInformerOk = 2131297215;
			
			/// <summary>
			/// Three of these six names are spelled Judcial and three Judicial, so a search on one
			/// spelling finds only half the group. By value they run NoFk 2131297534, NoFk_Droid
			/// 2131297535, Why 2131297536, JudicialDebtExist 2131297537, JudicialDebtOpen
			/// 2131297538 and JudicialDebtExist2 2131297539.
			/// </summary>
			public const int GibddLinkedJudcialDebtNoFk = 2131297534;
			
			public const int GibddLinkedJudcialDebtNoFk_Droid = 2131297535;
			
			public const int GibddLinkedJudcialDebtWhy = 2131297536;
			
			public const int GibddLinkedJudicialDebtExist = 2131297537;
			
			public const int GibddLinkedJudicialDebtExist2 = 2131297539;
			
			public const int GibddLinkedJudicialDebtOpen = 2131297538;
			
			public const int Gibdd_AllFines = 2131297828;
			
			public const int Gibdd_AppelToGibdd = 2131296439;
			
			/// <summary>
			/// Gibdd_Grouping, Gibdd_GroupingAuto and Gibdd_GroupingWithout are 2131297812 to
			/// 2131297814, right after Gibdd_Regional (2131297809), Gibdd_Autofines (2131297810)
			/// and Gibdd_AutofinesInformer (2131297811).
			/// </summary>
			public const int Gibdd_Autofines = 2131297810;
			
			public const int Gibdd_AutofinesInformer = 2131297811;
			
			public const int Gibdd_Grouping = 2131297812;
			
			public const int Gibdd_GroupingAuto = 2131297813;
			
			public const int Gibdd_GroupingWithout = 2131297814;
			
			public const int Gibdd_PaymentRejectedRepeat = 2131297832;
			
			public const int Gibdd_Regional = 2131297809;
			
			public const int Gibdd_ViewPayment = 2131297833;
			
			/// <summary>
			/// Given_f is 2131297205 but Given_m and Given_n are 2131297203 and 2131297204, so the
			/// value order is m, n, f; choosing a form by adding a gender index to one of them
			/// would pick the wrong entry.
			/// </summary>
			public const int Given_f = 2131297205;
			
			public const int Given_m = 2131297203;
			
			public const int Given_n = 2131297204;
			
			public const int GlobalNotificationsDisabled = 2131297737;
			
			public const int GoMainView = 2131298215;
			
			public const int GoTo = 2131297296;
			
			public const int GoToOptions = 2131297021;
			
			public const int GoToPortal = 2131298197;
			
			public const int GosAndStsNumber = 2131297768;
			
			public const int Gosuslugi = 2131296366;
			
			public const int GosuslugiDescription = 2131296367;
			
			public const int GosuslugiHelp = 2131297920;
			
			public const int GovMail = 2131296368;
			
			public const int GovPost = 2131296496;
			
			public const int HaveDraft = 2131296568;
			
			public const int HaveDraftDialog = 2131296569;
			
			public const int Hello = 2131296343;
			
			public const int Help = 2131296470;
			
			public const int Hide = 2131296582;
			
			public const int HideAllOrderStatuses = 2131296586;
			
			public const int HideHistoryEvents = 2131296536;
			
			/// <summary>
			/// Hour_Plural, Hour_Nominativ and Hour_Genetiv are 2131298102, 2131298103 and
			/// 2131298104, the reverse of how they are written, and they sit just above
			/// KndDetail_IsAppealed (2131298101).
			/// </summary>
			public const int Hour_Genetiv = 2131298104;
			
			public const int Hour_Nominativ = 2131298103;
			
			public const int Hour_Plural = 2131298102;
			
			public const int HowCreateAcount = 2131298196;
			
			public const int HowGetService = 2131296621;
			
			public const int HowToAddNewOrganisaztion = 2131298230;
			
			public const int HowToReachPoint = 2131296784;
			
			public const int INN = 2131298202;
			
			public const int IfUInRussia = 2131296369;
			
			public const int IfUNotInRussia = 2131296370;
			
			public const int InProcess = 2131296571;
			
			public const int InProgress = 2131296546;
			
			public const int InWork = 2131296490;
			
			public const int InWorkEmptyMessage = 2131297162;
			
			public const int IndividualMobileApp = 2131298231;
			
			public const int InfoInnEdit = 2131297192;
			
			public const int Infomat = 2131296517;
			
			public const int Information = 2131296528;
			
			public const int InformationBlock_InputInn_Header = 2131297171;
			
			public const int InformationBlock_InputInn_Text = 2131297172;
			
			public const int InformationBlock_VerificationFailed = 2131297170;
			
			public const int InformerActivating = 2131296801;
			
			public const int InformerActivatingError = 2131296802;
			
			public const int InformerActualDate = 2131297247;
			
			public const int InformerDeactivating = 2131296821;
			
			public const int InformerDescription = 2131296799;
			
			public const int InformerDescriptionFines = 2131297060;
			
			public const int InformerLastUpdateFormat = 2131297211;
			
			public const int InformerLoading = 2131296827;
			
			public const int InformerNoAutoAndNoDrivingLicense = 2131297701;
			
			public const int InformerPossibleCarsFines = 2131297249;
			
			public const int InformerPossibleDriverLicenseFines = 2131297251;
			
			public const int InformerSettingsOverride = 2131296824;
			
			/// <summary>
			/// InformerStatusAlert (2131296803), InformerStatusNotActive (2131296804),
			/// InformerStatusError (2131296805) and InformerStatusOk (2131296806) differ in value
			/// order from their written order (Alert, Error, NotActive, Ok), so an offset from
			/// Alert would give NotActive where Error was meant.
			/// </summary>
			public const int InformerStatusAlert = 2131296803;
			
			public const int InformerStatusError = 2131296805;
			
			public const int InformerStatusNotActive = 2131296804;
			
			public const int InformerStatusOk = 2131296806;
			
			public const int InformerSwitch = 2131296800;
			
			public const int InformerTurnOnNow = 2131297244;
			
			public const int InformerTurnOnNowGibdd = 2131297245;
			
			public const int Informers = 2131296371;
			
			public const int InformersUpdateFailed = 2131297340;
			
			/// <summary>
			/// Informers_NotFound, _GibddNotActive, _TaxNotActive, _FsspNotActive and _UinQrCode
			/// take 2131297716, 2131297718, 2131297720, 2131297722 and 2131297724. The odd values
			/// between them are region entries: RegionAutoDetect 2131297717, RegionManualSelect
			/// 2131297719, RegionSelectQuestion 2131297721, RegionDescription 2131297723 and
			/// RegionAutoDescription 2131297725.
			/// </summary>
			public const int Informers_FsspNotActive = 2131297722;
			
			public const int Informers_GibddNotActive = 2131297718;
			
			public const int Informers_NotFound = 2131297716;
			
			public const int Informers_TaxNotActive = 2131297720;
			
			public const int Informers_UinQrCode = 2131297724;
			
			public const int InitAuthUrl = 2131296372;
			
			public const int InitialFee = 2131297560;
			
			public const int InnEditView_InnButtonText = 2131297207;
			
			public const int InnFound = 2131296808;
			
			public const int InnNotFound = 2131296809;
			
			public const int InputDataError = 2131296659;
			
			public const int InvalidCode_VerificationContactInfoView = 2131297998;
			
			public const int Invoices = 2131296583;
			
			public const int JobPosition = 2131297511;
			
			/// <summary>
			/// JudicalDebtEmptyMessage (2131297018) and JudicialDebtEmptyMessage (2131296864) are
			/// two distinct constants whose names differ by one letter, so they refer to different
			/// resources.
			/// </summary>
			public const int JudicalDebtEmptyMessage = 2131297018;
			
			public const int JudicialDebtActInfo = 2131296778;
			
			public const int JudicialDebtDetailsNoAccurualIdSubTitle = 2131297157;
			
			public const int JudicialDebtDetailsNoAccurualIdText = 2131297158;
			
			public const int JudicialDebtEmptyMessage = 2131296864;
			
			public const int JudicialDebtFioWarning = 2131296779;
			
			public const int JudicialDebtLawyer = 2131296780;
			
			public const int JudicialDebtSpTelephone = 2131297096;
			
			public const int JudicialDebtStateOrg = 2131296781;
			
			/// <summary>
			/// JudicialDebt_CreateOrder through JudicialDebt_FsspService_betaId are 2131297540 to
			/// 2131297544, then PaymentOverdue takes 2131297545, and the _ios variants
			/// CreateOrder_ios and GibddDetailsLink_ios follow at 2131297546 and 2131297547. The
			/// remaining JudicialDebt_ entries continue to GibddFineDescription_Droid at
			/// 2131297555.
			/// </summary>
			public const int JudicialDebt_CreateOrder = 2131297540;
			
			public const int JudicialDebt_CreateOrder_ios = 2131297546;
			
			public const int JudicialDebt_FSSPServiceError = 2131297698;
			
			public const int JudicialDebt_FsspService_betaId = 2131297544;
			
			public const int JudicialDebt_GibddDetails = 2131297541;
			
			public const int JudicialDebt_GibddDetailsLink = 2131297542;
			
			public const int JudicialDebt_GibddDetailsLink_ios = 2131297547;
			
			public const int JudicialDebt_GibddDoc = 2131297543;
			
			public const int JudicialDebt_GibddFineDescription = 2131297554;
			
			public const int JudicialDebt_GibddFineDescriptionFormat = 2131297553;
			
			public const int JudicialDebt_GibddFineDescription_Droid = 2131297555;
			
			public const int JudicialDebt_NoFkData = 2131297552;
			
			public const int JudicialDebt_PaymentInWork = 2131297548;
			
			public const int JudicialDebt_PaymentInWorkText = 2131297549;
			
			public const int JudicialDebt_PaymentPassed = 2131297550;
			
			public const int JudicialDebt_PaymentPassedText = 2131297551;
			
			/// <summary>
			/// KND_ and Knd_ are different prefixes in a case-sensitive language: KND_Current is
			/// 2131297964 but Knd_Current is 2131298010, KND_Past 2131297965 versus Knd_Past
			/// 2131298011, and KND_Title 2131297966 versus Knd_Title 2131298007.
			/// </summary>
			public const int KND_Current = 2131297964;
			
			public const int KND_NoCurrentDisclaimer = 2131297967;
			
			public const int KND_NoPastDisclaimer = 2131297968;
			
			public const int KND_NoUpcomingDisclaimer = 2131297969;
			
			public const int KND_Past = 2131297965;
			
			public const int KND_Title = 2131297966;
			
			public const int KND_Upcoming = 2131297963;
			
			/// <summary>
			/// KNO_RiskReason_Title, _ReasonRow_Title and _StaticDescription are 2131298212 to
			/// 2131298214, with Title first by value although it is written last, between
			/// EmployeeListFilterPowerOfAttorneyNo (2131298211) and GoMainView (2131298215).
			/// </summary>
			public const int KNO_RiskReason_ReasonRow_Title = 2131298213;
			
			public const int KNO_RiskReason_StaticDescription = 2131298214;
			
			public const int KNO_RiskReason_Title = 2131298212;
			
			public const int Kilobyte = 2131296849;
			
			/// <summary>
			/// The 66 KndDetail_ constants fill 2131298036 through 2131298101 exactly, with no gaps
			/// and no repeats, starting at Subtitle (2131298036) and ending at IsAppealed
			/// (2131298101). Their value order does not follow their alphabetical order (CheckDate
			/// is 2131298037, ActDate 2131298075), so any ordered display has to list the constants
			/// it wants.
			/// </summary>
			public const int KndDetail_ActDate = 2131298075;
			
			public const int KndDetail_ActPlace = 2131298076;
			
			public const int KndDetail_ActReaded = 2131298077;
			
			public const int KndDetail_AuditeePlace = 2131298084;
			
			public const int KndDetail_AuditeeRepr = 2131298083;
			
			public const int KndDetail_Auditor = 2131298050;
			
			public const int KndDetail_BusAddr = 2131298073;
			
			public const int KndDetail_CancelInfo = 2131298079;
			
			public const int KndDetail_CheckDate = 2131298037;
			
			public const int KndDetail_CheckDuration = 2131298039;
			
			public const int KndDetail_CheckOrder = 2131298074;
			
			public const int KndDetail_CheckedTitle = 2131298082;
			
			public const int KndDetail_CtrlAddr = 2131298048;
			
			public const int KndDetail_CtrlComment = 2131298065;
			
			public const int KndDetail_CtrlName = 2131298047;
			
			public const int KndDetail_CtrlTitle = 2131298046;
			
			public const int KndDetail_DatePrevCheck = 2131298069;
			
			public const int KndDetail_DateRegOrg = 2131298068;
			
			public const int KndDetail_DateStartOrg = 2131298070;
			
			public const int KndDetail_DecisionDate = 2131298054;
			
			public const int KndDetail_DecisionExec = 2131298100;
			
			public const int KndDetail_DecisionPlace = 2131298057;
			
			public const int KndDetail_DocsAnnuled = 2131298096;
			
			public const int KndDetail_Func = 2131298049;
			
			public const int KndDetail_InjDate = 2131298091;
			
			public const int KndDetail_InjDeadline = 2131298092;
			
			public const int KndDetail_InjExec = 2131298099;
			
			public const int KndDetail_InjNote = 2131298089;
			
			public const int KndDetail_InjRefused = 2131298098;
			
			public const int KndDetail_InjRequisites = 2131298090;
			
			public const int KndDetail_Inspectors = 2131298080;
			
			public const int KndDetail_InspectorsPersons = 2131298081;
			
			public const int KndDetail_IsAppealed = 2131298101;
			
			public const int KndDetail_IsNotificitation = 2131298058;
			
			public const int KndDetail_JoinCtrl = 2131298066;
			
			public const int KndDetail_JusicePersons = 2131298095;
			
			public const int KndDetail_LegalBasis = 2131298060;
			
			public const int KndDetail_LegalTitle = 2131298059;
			
			public const int KndDetail_LegalTitles = 2131298067;
			
			public const int KndDetail_LocAddr = 2131298063;
			
			public const int KndDetail_NotifyDate = 2131298041;
			
			public const int KndDetail_NotifyType = 2131298042;
			
			public const int KndDetail_ObjectAddr = 2131298072;
			
			public const int KndDetail_OrderDate = 2131298044;
			
			public const int KndDetail_OrderId = 2131298043;
			
			public const int KndDetail_OrderNum = 2131298045;
			
			public const int KndDetail_OrgName = 2131298062;
			
			public const int KndDetail_OtherReasons = 2131298071;
			
			public const int KndDetail_Prosecutor = 2131298051;
			
			public const int KndDetail_RealAddr = 2131298064;
			
			public const int KndDetail_ReqDate = 2131298053;
			
			public const int KndDetail_ReqNum = 2131298052;
			
			public const int KndDetail_SignerName = 2131298056;
			
			public const int KndDetail_SignerPos = 2131298055;
			
			public const int KndDetail_SubjectTitle = 2131298061;
			
			public const int KndDetail_Subtitle = 2131298036;
			
			public const int KndDetail_Type = 2131298040;
			
			public const int KndDetail_UnimpReasons = 2131298078;
			
			public const int KndDetail_VerificationtTime = 2131298038;
			
			public const int KndDetail_ViolAct = 2131298088;
			
			public const int KndDetail_ViolActors = 2131298087;
			
			public const int KndDetail_ViolMaterials = 2131298093;
			
			public const int KndDetail_ViolMeasures = 2131298094;
			
			public const int KndDetail_Violations = 2131298086;
			
			public const int KndDetail_WithdrProd = 2131298097;
			
			public const int KndDetail_WrDataReason = 2131298085;
			
			public const int Knd_Current = 2131298010;
			
			public const int Knd_Current_Single = 2131298013;
			
			public const int Knd_Empty_Found = 2131297987;
			
			/// <summary>
			/// Knd_No_Errors (2131298032) is valued just below Knd_Errors (2131298033), and
			/// Exit_Business follows at 2131298034.
			/// </summary>
			public const int Knd_Errors = 2131298033;
			
			public const int Knd_Filter_ApplyButton_Title = 2131298200;
			
			public const int Knd_Filter_ResetButton_Title = 2131298199;
			
			public const int Knd_No_Errors = 2131298032;
			
			public const int Knd_Past = 2131298011;
			
			public const int Knd_Past_Single = 2131298014;
			
			public const int Knd_Title = 2131298007;
			
			public const int Knd_Title2 = 2131298008;
			
			public const int Knd_Type1 = 2131297982;
			
			public const int Knd_Type2 = 2131297983;
			
			public const int Knd_Upcoming = 2131298009;
			
			public const int Knd_Upcoming_Single = 2131298012;
			
			public const int KnowYourInnEdit = 2131297193;
			
			public const int LastName = 2131296373;
			
			public const int Later = 2131297180;
			
			public const int LatinLetters = 2131297867;
			
			public const int LawDebts = 2131296497;
			
			public const int LegalActs = 2131296614;
			
			public const int Legal_Address_Title = 2131296463;
			
			public const int LevelUpComponent_VerificationInProgress = 2131297167;
			
			public const int LevelUpComponent_VerificationInProgress_Header = 2131297168;
			
			public const int LevelUpComponent_VerificationInProgress_Text = 2131297169;
			
			/// <summary>
			/// LicenseAgreement, LicenseAgreementBody and LicenseAgreementBody_Android are
			/// 2131297119 to 2131297121, directly after Orders_NoOrdersFound (2131297118), while
			/// LicenseAgreementBus is 2131298232.
			/// </summary>
			public const int LicenseAgreement = 2131297119;
			
			public const int LicenseAgreementBody = 2131297120;
			
			public const int LicenseAgreementBody_Android = 2131297121;
			
			public const int LicenseAgreementBus = 2131298232;
			
			public const int List = 2131296998;
			
			public const int ListIsEmpty = 2131297039;
			
			public const int LiveSituations = 2131296551;
			
			public const int LivingAddressDelete = 2131297590;
			
			/// <summary>
			/// The three Loaction… entries are 2131297022 (Message), 2131297023 (Message_ios) and
			/// 2131297024 (ButtonText_ios); a search for Location will not match them, and
			/// UnableGetLocation (2131297491) and Region_UnableLocation (2131297743) are further,
			/// separate entries.
			/// </summary>
			public const int LoactionUnavailableButtonText_ios = 2131297024;
			
			public const int LoactionUnavailableMessage = 2131297022;
			
			public const int LoactionUnavailableMessage_ios = 2131297023;
			
			public const int LoadPhoto = 2131296563;
			
			public const int Loading = 2131296545;
			
			public const int Login = 2131296374;
			
			public const int LoginAgain = 2131296783;
			
			public const int LoginInApp = 2131296375;
			
			public const int LoginInForGetService = 2131297782;
			
			/// <summary>
			/// LoginIssues (2131297913) and LoginIssues_Business (2131297914) are adjacent; the
			/// _Business suffix selects a different resource, as with Exit and Exit_Business.
			/// </summary>
			public const int LoginIssues = 2131297913;
			
			public const int LoginIssues_Business = 2131297914;
			
			public const int LoginName = 2131296376;
			
			public const int LoginType = 2131296377;
			
			public const int LoginView_Description = 2131297988;
			
			public const int Login_serviceCenters = 2131297286;
			
			public const int Logout = 2131296453;
			
			/// <summary>
			/// MailResultAgreementBody (2131297310) is valued below MailResultAgreement
			/// (2131297311), and MailResultSentSuccess is 2131297312.
			/// </summary>
			public const int MailResultAgreement = 2131297311;
			
			public const int MailResultAgreementBody = 2131297310;
			
			public const int MailResultSentSuccess = 2131297312;
			
			/// <summary>
			/// The 21 MailSettings_ constants from AddMoreAddresses to YouAddedAddress fill
			/// 2131296971 to 2131296991 exactly, starting with LastAddressAlert and
			/// NoAddressesAlert; MailSettings_YourAddresses and YourAddressesDescr are outside that
			/// block at 2131297618 and 2131297619.
			/// </summary>
			public const int MailSettings_AddMoreAddresses = 2131296973;
			
			public const int MailSettings_AdditionInfoHeader = 2131296982;
			
			public const int MailSettings_AdditionInfoText = 2131296983;
			
			public const int MailSettings_AddressHeader = 2131296974;
			
			public const int MailSettings_Agree = 2131296975;
			
			public const int MailSettings_BannerText = 2131296978;
			
			public const int MailSettings_BannerText_Confirmed = 2131296990;
			
			public const int MailSettings_BannerText_Lite = 2131296986;
			
			public const int MailSettings_BannerText_Standart = 2131296989;
			
			public const int MailSettings_BannerText_VerifFailed = 2131296988;
			
			public const int MailSettings_BannerText_VerifInProgress = 2131296987;
			
			public const int MailSettings_ConnectHeader = 2131296976;
			
			public const int MailSettings_ConnectText = 2131296977;
			
			public const int MailSettings_Disagree = 2131296979;
			
			public const int MailSettings_LastAddressAlert = 2131296971;
			
			public const int MailSettings_NoAddressesAlert = 2131296972;
			
			public const int MailSettings_OnlineSettings = 2131296980;
			
			public const int MailSettings_ProfileLabel = 2131296991;
			
			public const int MailSettings_TumblerText = 2131296981;
			
			public const int MailSettings_UserTerms = 2131296984;
			
			public const int MailSettings_YouAddedAddress = 2131296985;
			
			public const int MailSettings_YourAddresses = 2131297618;
			
			public const int MailSettings_YourAddressesDescr = 2131297619;
			
			public const int Main = 2131296908;
			
			public const int MakeSelection = 2131296557;
			
			public const int ManageSettings_label = 2131296992;
			
			public const int ManageSettings_link = 2131296993;
			
			/// <summary>
			/// The eleven ManualAddress_ entries fill 2131297578 to 2131297588 in form order:
			/// Region, District, Locality, IntracityDistrict, MoreTerritory, StreetOnMoreTerritory,
			/// Apartment, NotAtApartment, ManualTextInput, NotAtHome and
			/// ManualTextInputDescription. RegAddressDelete and LivingAddressDelete follow at
			/// 2131297589 and 2131297590.
			/// </summary>
			public const int ManualAddress_Apartment = 2131297584;
			
			public const int ManualAddress_District = 2131297579;
			
			public const int ManualAddress_IntracityDistrict = 2131297581;
			
			public const int ManualAddress_Locality = 2131297580;
			
			public const int ManualAddress_ManualTextInput = 2131297586;
			
			public const int ManualAddress_ManualTextInputDescription = 2131297588;
			
			public const int ManualAddress_MoreTerritory = 2131297582;
			
			public const int ManualAddress_NotAtApartment = 2131297585;
			
			public const int ManualAddress_NotAtHome = 2131297587;
			
			public const int ManualAddress_Region = 2131297578;
			
			public const int ManualAddress_StreetOnMoreTerritory = 2131297583;
			
			public const int Map = 2131297020;
			
			public const int MapList_CommonCentersInfo = 2131296999;
			
			public const int MapObjects = 2131296378;
			
			public const int Master = 2131296543;
			
			public const int MedicalInsuranceNumberTip = 2131297852;
			
			public const int Megabyte = 2131296850;
			
			public const int Menu = 2131296379;
			
			public const int Message = 2131297124;
			
			public const int MessageTextMustNotBeEmpty = 2131296889;
			
			public const int Messages = 2131296578;
			
			public const int MilitaryIssuedBy = 2131297862;
			
			public const int MobilePhoneNumber = 2131296822;
			
			public const int MobilePhoneOperator = 2131296767;
			
			public const int Month_Apr = 2131298022;
			
			public const int Month_Aug = 2131298027;
			
			public const int Month_Dec = 2131298031;
			
			public const int Month_Feb = 2131298018;
			
			/// <summary>
			/// Month IDs are January 2131298016, February 2131298018, March 2131298020 and April
			/// 2131298022, then May to December run 2131298024 to 2131298031 one apart. A month
			/// index cannot be added to Month_Jan: for February, Month_Jan + 1 is 2131298017, which
			/// is Scheduled_Checking_Title, so a twelve-element array of these constants is needed.
			/// </summary>
			public const int Month_Jan = 2131298016;
			
			public const int Month_Jul = 2131298026;
			
			public const int Month_Jun = 2131298025;
			
			public const int Month_Mar = 2131298020;
			
			public const int Month_May = 2131298024;
			
			public const int Month_Nov = 2131298030;
			
			public const int Month_Oct = 2131298029;
			
			public const int Month_Sep = 2131298028;
			
			public const int More = 2131296380;
			
			public const int MoreView_FooterText = 2131296997;
			
			/// <summary>
			/// The More_ phone entries pair each form with its Lower form one above (PhoneForRussia
			/// 2131297264 and 2131297265, PhoneMobile 2131297266 and 2131297267, PhoneForForeigners
			/// 2131297268 and 2131297269). The social entries are three apart instead (OurFacebook
			/// 2131297270 and OurFacebookLower 2131297273), so no single offset maps a form to its
			/// Lower form.
			/// </summary>
			public const int More_OurFacebook = 2131297270;
			
			public const int More_OurFacebookLower = 2131297273;
			
			public const int More_OurTwitter = 2131297271;
			
			public const int More_OurTwitterLower = 2131297274;
			
			public const int More_OurVkontatke = 2131297272;
			
			public const int More_OurVkontatkeLower = 2131297275;
			
			public const int More_PhoneForForeigners = 2131297268;
			
			public const int More_PhoneForForeignersLower = 2131297269;
			
			public const int More_PhoneForRussia = 2131297264;
			
			public const int More_PhoneForRussiaLower = 2131297265;
			
			public const int More_PhoneMobile = 2131297266;
			
			public const int More_PhoneMobileLower = 2131297267;
			
			public const int More_WeOnFacebook = 2131297028;
			
			public const int More_short = 2131297896;
			
			/// <summary>
			/// The five MyEventDetailsStatus_ entries run Approved 2131296958, Cancelled
			/// 2131296959, DrawingUp 2131296960, Filing 2131296961 and None 2131296962, so None
			/// takes the highest value, not the lowest; MyEventDetails_ConfirmDelete follows at
			/// 2131296963.
			/// </summary>
			public const int MyEventDetailsStatus_Approved = 2131296958;
			
			public const int MyEventDetailsStatus_Cancelled = 2131296959;
			
			public const int MyEventDetailsStatus_DrawingUp = 2131296960;
			
			public const int MyEventDetailsStatus_Filing = 2131296961;
			
			public const int MyEventDetailsStatus_None = 2131296962;
			
			public const int MyEventDetails_ConfirmDelete = 2131296963;
			
			public const int MyEvents = 2131296437;
			
			public const int MyRegion = 2131297339;
			
			public const int NetworkError = 2131296547;
			
			public const int NetworkErrorTitle = 2131297672;
			
			public const int NewMessage = 2131296672;
			
			public const int NewMessageBannerText = 2131297910;
			
			public const int NewMessageBannerTitle = 2131297911;
			
			public const int NewOrder = 2131296570;
			
			public const int NewServices = 2131296381;
			
			public const int Next = 2131296394;
			
			public const int NextStep = 2131296553;
			
			public const int No = 2131296825;
			
			public const int NoAccountYet = 2131296382;
			
			/// <summary>
			/// NoData (2131296785) and NoData2 (2131296786) are adjacent, while NoDataPlural is
			/// 2131296932; the three are separate resources chosen by the call site.
			/// </summary>
			public const int NoData = 2131296785;
			
			public const int NoData2 = 2131296786;
			
			public const int NoDataPlural = 2131296932;
			
			public const int NoMessagesFound = 2131297041;
			
			public const int NoNetworkError = 2131297129;
			
			/// <summary>
			/// NormalizationConfirm_PageTitle and _CantSaveInputedAddress are 2131297658 and
			/// 2131297659, then SaveOrSendСheck takes 2131297660 before _NoAddressFound through
			/// _YesSaveAddress_Android resume at 2131297661 to 2131297665.
			/// </summary>
			public const int NormalizationConfirm_CantSaveInputedAddress = 2131297659;
			
			public const int NormalizationConfirm_MayBeYouMean = 2131297662;
			
			public const int NormalizationConfirm_NoAddressFound = 2131297661;
			
			public const int NormalizationConfirm_PageTitle = 2131297658;
			
			public const int NormalizationConfirm_WantToSaveAddress = 2131297663;
			
			public const int NormalizationConfirm_YesSaveAddress = 2131297664;
			
			public const int NormalizationConfirm_YesSaveAddress_Android = 2131297665;
			
			public const int NotDefined = 2131296526;
			
			public const int NotDefined_male = 2131296527;
			
			public const int NotFilled = 2131296559;
			
			public const int NotFilled_Single = 2131297201;
			
			public const int NotPaid = 2131296913;
			
			public const int NotSelected = 2131297062;
			
			public const int NotValidCode = 2131296384;
			
			public const int NotificationSettingLine_EmaiLAlert = 2131297474;
			
			public const int NotificationSettingLine_SmsAlert = 2131297475;
			
			/// <summary>
			/// The NotificationStatusName_ entries run Appointments 2131297457, Orders 2131297458,
			/// Payments 2131297459 and Geps 2131297460, so Geps has the highest value though it is
			/// written second.
			/// </summary>
			public const int NotificationStatusName_Appointments = 2131297457;
			
			public const int NotificationStatusName_Geps = 2131297460;
			
			public const int NotificationStatusName_Orders = 2131297458;
			
			public const int NotificationStatusName_Payments = 2131297459;
			
			public const int Notifications = 2131296383;
			
			public const int NotificationsDisabled = 2131297736;
			
			public const int Number = 2131298205;
			
			public const int OGRNIP = 2131298203;
			
			/// <summary>
			/// OK is 2131296898, while No and Yes are 2131296825 and 2131296826, with No valued
			/// first; a confirm dialog pairing Yes and No uses IDs unrelated to OK.
			/// </summary>
			public const int OK = 2131296898;
			
			public const int OffencePhone = 2131297241;
			
			public const int Offense = 2131297143;
			
			public const int Ogrn_Title = 2131298118;
			
			public const int Ogrnip_Title = 2131298117;
			
			public const int OmniChat_IsUnauthorized = 2131297994;
			
			public const int OnMap = 2131296385;
			
			public const int OnlineCatalog_ChooseRegion = 2131297351;
			
			public const int OnlineCatalog_EnableGeolocation = 2131297352;
			
			public const int OnlineCatalog_RegionTitle = 2131297348;
			
			public const int OnlineCatalog_ServiceNotAvaliable = 2131297350;
			
			public const int OnlineCatalog_UseLocationWarning = 2131297349;
			
			public const int OnlineServicesCatalog_AllServices = 2131297303;
			
			public const int OnlineServices_ServiceMemoryRestricted = 2131297440;
			
			public const int OnlineServices_ServiceNonAvailableOnMobile = 2131297441;
			
			public const int Open = 2131296647;
			
			public const int OpenTicket = 2131297309;
			
			public const int Open_App = 2131298175;
			
			public const int Opened = 2131296648;
			
			public const int OperatingMode = 2131297510;
			
			public const int Option = 2131296444;
			
			public const int Options = 2131296386;
			
			public const int OrWrite = 2131296387;
			
			public const int Order = 2131296575;
			
			/// <summary>
			/// OrderDetailsHistory_ViaEmail, _ViaPush and _ViaSms are 2131297652 to 2131297654,
			/// between BillUIN (2131297651) and AppointmentDetails_CancelQuestion (2131297655).
			/// </summary>
			public const int OrderDetailsHistory_ViaEmail = 2131297652;
			
			public const int OrderDetailsHistory_ViaPush = 2131297653;
			
			public const int OrderDetailsHistory_ViaSms = 2131297654;
			
			/// <summary>
			/// The 14 OrderDetailsSignDocuments_ constants fill 2131297749 to 2131297762, from
			/// VerificationDate through SignStatus, the Sertificate fields, Valid and NotValid, the
			/// Status entries and StatusNotValid last; OrderSignDetails_PageTitle sits just below
			/// at 2131297748.
			/// </summary>
			public const int OrderDetailsSignDocuments_IssuerSertificate = 2131297753;
			
			public const int OrderDetailsSignDocuments_NotValid = 2131297756;
			
			public const int OrderDetailsSignDocuments_SerialNumberSertificate = 2131297754;
			
			public const int OrderDetailsSignDocuments_SignSertificateStatus = 2131297751;
			
			public const int OrderDetailsSignDocuments_SignStatus = 2131297750;
			
			public const int OrderDetailsSignDocuments_StatusDescriptionFail = 2131297761;
			
			public const int OrderDetailsSignDocuments_StatusDescriptionInProgress = 2131297760;
			
			public const int OrderDetailsSignDocuments_StatusFail = 2131297759;
			
			public const int OrderDetailsSignDocuments_StatusInProgress = 2131297758;
			
			public const int OrderDetailsSignDocuments_StatusNotValid = 2131297762;
			
			public const int OrderDetailsSignDocuments_StatusOk = 2131297757;
			
			public const int OrderDetailsSignDocuments_SubjectSertificate = 2131297752;
			
			public const int OrderDetailsSignDocuments_Valid = 2131297755;
			
			public const int OrderDetailsSignDocuments_VerificationDate = 2131297749;
			
			public const int OrderDetails_CancelConfirm = 2131297533;
			
			public const int OrderDetails_CancelReason = 2131297324;
			
			/// <summary>
			/// OrderDetails_ContinueDraft (2131297902) and OrderDetails_ContiueDraft (2131297070)
			/// differ by one letter and are separate entries; OrderDetails_openDraft (2131297596)
			/// is a third draft-related ID.
			/// </summary>
			public const int OrderDetails_ContinueDraft = 2131297902;
			
			public const int OrderDetails_ContiueDraft = 2131297070;
			
			public const int OrderDetails_DutyPaid = 2131297556;
			
			public const int OrderDetails_Equeue = 2131297898;
			
			public const int OrderDetails_EqueueDescription = 2131297897;
			
			public const int OrderDetails_LookQueue = 2131297942;
			
			public const int OrderDetails_LookQueueDescription = 2131297943;
			
			public const int OrderDetails_MailResultAgreement = 2131297323;
			
			public const int OrderDetails_More = 2131297907;
			
			public const int OrderDetails_OrderDuty = 2131297932;
			
			public const int OrderDetails_OrderPaymentDescription = 2131297899;
			
			public const int OrderDetails_SendAnEmail = 2131297747;
			
			public const int OrderDetails_SendFileThroughEmailDes = 2131297944;
			
			public const int OrderDetails_SendProtectedFile = 2131297322;
			
			public const int OrderDetails_SendProtectedFileInfo = 2131297321;
			
			public const int OrderDetails_SendedFiles = 2131297900;
			
			public const int OrderDetails_Share = 2131297453;
			
			public const int OrderDetails_ShareText = 2131297454;
			
			public const int OrderDetails_ShareUrl = 2131297455;
			
			public const int OrderDetails_SurveyDescription = 2131297901;
			
			public const int OrderDetails_Title = 2131297946;
			
			public const int OrderDetails_openDraft = 2131297596;
			
			/// <summary>
			/// For OrderFeeIssues_ each Header is one above its Body: Common 2131297934 and
			/// 2131297935, NotFound 2131297936 and 2131297937, PaydayExpired 2131297938 and
			/// 2131297939, ServiceFail 2131297940 and 2131297941. PaymentFailHeader stands alone at
			/// 2131297951.
			/// </summary>
			public const int OrderFeeIssues_CommonBody = 2131297934;
			
			public const int OrderFeeIssues_CommonHeader = 2131297935;
			
			public const int OrderFeeIssues_NotFoundBody = 2131297936;
			
			public const int OrderFeeIssues_NotFoundHeader = 2131297937;
			
			public const int OrderFeeIssues_PaydayExpiredBody = 2131297938;
			
			public const int OrderFeeIssues_PaydayExpiredHeader = 2131297939;
			
			public const int OrderFeeIssues_PaymentFailHeader = 2131297951;
			
			public const int OrderFeeIssues_ServiceFailBody = 2131297940;
			
			public const int OrderFeeIssues_ServiceFailHeader = 2131297941;
			
			public const int OrderInteraction_PageTitle = 2131297308;
			
			public const int OrderSignDetails_PageTitle = 2131297748;
			
			public const int Order_AvailableActions = 2131297838;
			
			public const int Order_StatusEpguAdvice = 2131297837;
			
			public const int Order_StatusExpand = 2131297835;
			
			public const int Order_StatusHide = 2131297836;
			
			public const int Orders = 2131296872;
			
			public const int OrdersDetails_Appeal = 2131296886;
			
			public const int OrdersDetails_AuthorityInfo = 2131296882;
			
			public const int OrdersDetails_CancelOrder = 2131296884;
			
			public const int OrdersDetails_EditOrder = 2131296880;
			
			public const int OrdersDetails_OrgName = 2131296878;
			
			public const int OrdersDetails_RateService = 2131296879;
			
			public const int OrdersDetails_RetrySending = 2131296883;
			
			public const int OrdersDetails_ServiceChat = 2131296877;
			
			public const int OrdersDetails_ServiceComment = 2131296874;
			
			public const int OrdersDetails_ServiceResult = 2131296875;
			
			public const int OrdersDetails_ShareYourExp = 2131296887;
			
			public const int OrdersDetails_StatusHistory = 2131296876;
			
			public const int OrdersDetails_TellFriends = 2131296888;
			
			public const int OrdersDetails_Troubleshooting = 2131296881;
			
			/// <summary>
			/// OrdersDetails_ (with s) and OrderDetails_ (without) are separate prefixes;
			/// OrdersDetails_UseAsDraft is 2131296885 and OrdersDetails_UseOrderAsDraft is
			/// 2131297930. Orders (2131296872), Orders_MyOrders (2131296873) and the OrdersDetails_
			/// entries from ServiceComment (2131296874) to TellFriends (2131296888) form one run.
			/// </summary>
			public const int OrdersDetails_UseAsDraft = 2131296885;
			
			public const int OrdersDetails_UseOrderAsDraft = 2131297930;
			
			public const int OrdersFilter_ClearFilter = 2131297114;
			
			public const int OrdersFilter_DoFilter = 2131297095;
			
			public const int OrdersFilter_FromStateOrg = 2131297091;
			
			public const int OrdersFilter_Interval = 2131297092;
			
			public const int Orders_AgreeWithConditions = 2131297332;
			
			public const int Orders_MyOrders = 2131296873;
			
			/// <summary>
			/// The Orders_No…Found entries run Drafts 2131297115, Opened 2131297116, Closed
			/// 2131297117 and Orders 2131297118, so Closed is valued above Opened although it is
			/// written first.
			/// </summary>
			public const int Orders_NoClosedFound = 2131297117;
			
			public const int Orders_NoDraftsFound = 2131297115;
			
			public const int Orders_NoOpenedFound = 2131297116;
			
			public const int Orders_NoOrdersFound = 2131297118;
			
			public const int Orders_WantToDeleteOrder = 2131297305;
			
			public const int Org_Email_Empty = 2131298122;
			
			public const int Org_Phone_Empty = 2131298123;
			
			public const int Organization_BranchParentTitle = 2131298184;
			
			public const int Organization_BranchTitle = 2131298185;
			
			public const int Organization_FullName = 2131297961;
			
			public const int Organization_OGRN = 2131297962;
			
			public const int OriginalDoc = 2131297128;
			
			public const int Other = 2131297745;
			
			public const int OtherCountrySupportPhone = 2131296388;
			
			public const int OtherCountrySupportPhoneWP = 2131297058;
			
			public const int Out = 2131297071;
			
			public const int OutMessageApp = 2131297072;
			
			public const int Overdue = 2131297146;
			
			public const int Paid = 2131296657;
			
			public const int PaidFines = 2131296661;
			
			public const int PartiсpatesOrgs = 2131296615;
			
			public const int Passport = 2131296810;
			
			public const int PassportNumber = 2131296916;
			
			public const int PassportSeries = 2131296917;
			
			public const int Passport_EnterYourData = 2131297216;
			
			public const int Password = 2131296389;
			
			public const int PasswordRecovery = 2131297997;
			
			public const int Past = 2131296506;
			
			public const int Pay = 2131296676;
			
			public const int PayAnotherCard = 2131297300;
			
			/// <summary>
			/// PayByUIN, PayByUINTitle, PayByUINDescription and PayByUINNumber are 2131297628 to
			/// 2131297631, and the UIN scanner and error entries continue from 2131297632 up to
			/// UINScannerTitle at 2131297648.
			/// </summary>
			public const int PayByQuitance = 2131297711;
			
			public const int PayByUIN = 2131297628;
			
			public const int PayByUINDescription = 2131297630;
			
			public const int PayByUINNumber = 2131297631;
			
			public const int PayByUINTitle = 2131297629;
			
			public const int PayCard = 2131297301;
			
			/// <summary>
			/// PayOptionToCardName_MC, _Other and _Visa are 2131297259, 2131297260 and 2131297261,
			/// so Other lies between the two card brands by value.
			/// </summary>
			public const int PayOptionToCardName_MC = 2131297259;
			
			public const int PayOptionToCardName_Other = 2131297260;
			
			public const int PayOptionToCardName_Visa = 2131297261;
			
			public const int PayOrderPayment = 2131297714;
			
			public const int PaySumm = 2131296768;
			
			public const int PayUntil = 2131296665;
			
			public const int Payment = 2131297133;
			
			public const int PaymentDetailsView_InformationAboutDebts = 2131297786;
			
			public const int PaymentDetailsView_InformationAboutFine = 2131297785;
			
			public const int PaymentDetailsView_PaymentDetails = 2131297787;
			
			public const int PaymentDetails_AddFee = 2131296835;
			
			public const int PaymentDetails_Amount = 2131296829;
			
			public const int PaymentDetails_Bank = 2131296830;
			
			public const int PaymentDetails_BillNumber = 2131296831;
			
			public const int PaymentDetails_CreateTime = 2131296833;
			
			public const int PaymentDetails_EmailSubjectFormat = 2131297134;
			
			public const int PaymentDetails_EmailTextFormat = 2131297135;
			
			public const int PaymentDetails_Features = 2131297807;
			
			public const int PaymentDetails_Fee = 2131296834;
			
			public const int PaymentDetails_Header = 2131296837;
			
			/// <summary>
			/// PaymentDetails_Identificator (2131297137) and PaymentDetails_Identifier (2131296832)
			/// are two distinct entries with similar names; the second sits in the run from Amount
			/// (2131296829) to PayMethod (2131296839).
			/// </summary>
			public const int PaymentDetails_Identificator = 2131297137;
			
			public const int PaymentDetails_Identifier = 2131296832;
			
			public const int PaymentDetails_JudicalAgency = 2131297573;
			
			public const int PaymentDetails_JudicalDepartmentAdress = 2131297574;
			
			public const int PaymentDetails_JudicalDocument = 2131297575;
			
			public const int PaymentDetails_JudicalInfo = 2131297571;
			
			public const int PaymentDetails_JudicalOfficer = 2131297572;
			
			public const int PaymentDetails_Number = 2131297471;
			
			public const int PaymentDetails_OffenceDivision = 2131297569;
			
			public const int PaymentDetails_PayMethod = 2131296839;
			
			public const int PaymentDetails_PaymentId = 2131296838;
			
			public const int PaymentDetails_PaymentStatus = 2131296836;
			
			public const int PaymentDetails_RepeatPayment = 2131297806;
			
			/// <summary>
			/// These are written in text order (1, 10, 11, 12, 13, 2, …) but valued in numeric
			/// order: StatusDescriptionN is 2131297792 + N for N from 1 to 13, e.g. N = 10 gives
			/// 2131297802. An out-of-range N lands on unrelated entries (N = 0 gives
			/// ContactToSupport, N = 14 gives PaymentDetails_RepeatPayment), so a status number is
			/// best mapped through a table of the thirteen constants.
			/// </summary>
			public const int PaymentDetails_StatusDescription1 = 2131297793;
			
			public const int PaymentDetails_StatusDescription10 = 2131297802;
			
			public const int PaymentDetails_StatusDescription11 = 2131297803;
			
			public const int PaymentDetails_StatusDescription12 = 2131297804;
			
			public const int PaymentDetails_StatusDescription13 = 2131297805;
			
			public const int PaymentDetails_StatusDescription2 = 2131297794;
			
			public const int PaymentDetails_StatusDescription3 = 2131297795;
			
			public const int PaymentDetails_StatusDescription4 = 2131297796;
			
			public const int PaymentDetails_StatusDescription5 = 2131297797;
			
			public const int PaymentDetails_StatusDescription6 = 2131297798;
			
			public const int PaymentDetails_StatusDescription7 = 2131297799;
			
			public const int PaymentDetails_StatusDescription8 = 2131297800;
			
			public const int PaymentDetails_StatusDescription9 = 2131297801;
			
			public const int PaymentDetails_StatusName = 2131297038;
			
			public const int PaymentDetails_Sts = 2131297592;
			
			public const int PaymentDetails_VehicleModel = 2131297568;
			
			public const int PaymentDetails_ViolationDate = 2131297565;
			
			public const int PaymentDetails_ViolationInfo = 2131297570;
			
			public const int PaymentDetails_ViolationPlace = 2131297566;
			
			public const int PaymentDetails_ViolationSource = 2131297567;
			
			public const int PaymentDetails_WhatIsSystemPayments = 2131297808;
			
			/// <summary>
			/// PaymentMethod and its Card, Mobile, Qiwi and Ticket forms are 2131296680 to
			/// 2131296684, while PaymentMethod_CardDescription is 2131297821, outside that run.
			/// </summary>
			public const int PaymentMethod = 2131296680;
			
			public const int PaymentMethodCard = 2131296681;
			
			public const int PaymentMethodMobile = 2131296682;
			
			public const int PaymentMethodQiwi = 2131296683;
			
			public const int PaymentMethodTicket = 2131296684;
			
			public const int PaymentMethod_CardDescription = 2131297821;
			
			public const int PaymentOverdue = 2131297545;
			
			public const int PaymentPurpose = 2131296685;
			
			/// <summary>
			/// PaymentStatus_InProcess, Received, Confirmed and Canceled are 2131297817 to
			/// 2131297820, so the value order follows a payment's progress rather than the
			/// alphabet.
			/// </summary>
			public const int PaymentStatus_Canceled = 2131297820;
			
			public const int PaymentStatus_Confirmed = 2131297819;
			
			public const int PaymentStatus_InProcess = 2131297817;
			
			public const int PaymentStatus_Received = 2131297818;
			
			public const int PaymentTitle = 2131296634;
			
			public const int PaymentType = 2131296635;
			
			public const int PaymentValue = 2131296636;
			
			public const int Payments = 2131296777;
			
			public const int PaymentsEmptyMessage = 2131296865;
			
			public const int PaymentsHistory = 2131297073;
			
			/// <summary>
			/// Payments_Completed (2131297293), Payments_Uncompleted (2131297294) and
			/// Payments_PaymentsNotFound (2131297295) follow Vehicles_AddVeh (2131297292), so
			/// filter tabs here are adjacent in value but not separated from other screens.
			/// </summary>
			public const int Payments_Completed = 2131297293;
			
			public const int Payments_NonSuccessEmptyMessage = 2131297333;
			
			public const int Payments_PaymentsNotFound = 2131297295;
			
			public const int Payments_Uncompleted = 2131297294;
			
			public const int Pays = 2131296438;
			
			public const int PaysAndBills = 2131296390;
			
			public const int PaysStatusPushOption = 2131296445;
			
			public const int PersonalCabinet = 2131297746;
			
			public const int PersonalData = 2131296391;
			
			public const int PersonalData2 = 2131297202;
			
			public const int PersonalDataView_AdressesIsSame = 2131296687;
			
			public const int PersonalDataView_Apt = 2131296688;
			
			public const int PersonalDataView_Block = 2131296689;
			
			/// <summary>
			/// PersonalDataView_Build is 2131297161, while every other PersonalDataView_ entry lies
			/// in 2131296687 to 2131296695 (AdressesIsSame through Street), so an address form
			/// iterating that range would leave Build out.
			/// </summary>
			public const int PersonalDataView_Build = 2131297161;
			
			public const int PersonalDataView_City = 2131296690;
			
			public const int PersonalDataView_House = 2131296691;
			
			public const int PersonalDataView_Index = 2131296692;
			
			public const int PersonalDataView_LivingAdress = 2131296693;
			
			public const int PersonalDataView_RegAdress = 2131296694;
			
			public const int PersonalDataView_Street = 2131296695;
			
			public const int PersonalData_Congratulations = 2131297217;
			
			public const int PersonalData_EmailAndMobileAlert = 2131297174;
			
			public const int PersonalData_EnterYourData = 2131297218;
			
			public const int PersonalData_NumberSeriesError = 2131297175;
			
			public const int PersonalData_SmsWindowFooterFormat = 2131297181;
			
			public const int PersonalData_SmsWindowHeader = 2131297182;
			
			public const int PersonalData_SmsWindowPlaceHolder = 2131297183;
			
			public const int PersonalData_UpdatingStatus = 2131297190;
			
			public const int PersonalData_VerifiyEmail = 2131297176;
			
			public const int PersonalData_VerifyEmailAgain = 2131297177;
			
			public const int PersonalData_VerifyEmailAlert = 2131297178;
			
			public const int PersonalData_VerifyMobile = 2131297184;
			
			public const int PersonalData_VerifyMobileAgain = 2131297185;
			
			public const int PersonalData_verificationAlert = 2131296845;
			
			public const int PersonalInformation = 2131297199;
			
			public const int Phone = 2131296392;
			
			public const int PhoneHint = 2131296393;
			
			public const int PhoneShort = 2131297608;
			
			public const int PhotoMaterials = 2131297763;
			
			public const int Photos = 2131297827;
			
			public const int Pin_ValnozoTokenInvalid = 2131297895;
			
			public const int PincodeCooldown = 2131296395;
			
			public const int PincodeSended = 2131296396;
			
			public const int PleaseAttention = 2131296782;
			
			/// <summary>
			/// PleaseEnterUserPincode, …2 and …3 are 2131296397, 2131296398 and 2131296400, with
			/// PleaseEnterUserPincodeWrong at 2131296399 between the second and third, so the
			/// numbered prompts are not consecutive.
			/// </summary>
			public const int PleaseEnterUserPincode = 2131296397;
			
			public const int PleaseEnterUserPincode2 = 2131296398;
			
			public const int PleaseEnterUserPincode3 = 2131296400;
			
			public const int PleaseEnterUserPincodeWrong = 2131296399;
			
			public const int PleaseRegister = 2131296401;
			
			public const int PleaseRegisterUndersocred = 2131298236;
			
			public const int Popular = 2131296402;
			
			public const int PostLicenseExpires = 2131296498;
			
			public const int Post_Address_Title = 2131298119;
			
			public const int PreviousStep = 2131296554;
			
			public const int PriceAndPaySteps = 2131296622;
			
			public const int Print = 2131297016;
			
			public const int PrivateData = 2131296454;
			
			public const int PrivateDataAttachedCards = 2131296484;
			
			public const int PrivateDataBirthDate = 2131296455;
			
			public const int PrivateDataCards = 2131296456;
			
			public const int PrivateDataContact = 2131296457;
			
			public const int PrivateDataContactInf = 2131296510;
			
			public const int PrivateDataDocAndBills = 2131296511;
			
			public const int PrivateDataDocuments = 2131296458;
			
			public const int PrivateDataDriverLicense = 2131296459;
			
			public const int PrivateDataEmail = 2131296461;
			
			public const int PrivateDataFirstName = 2131296466;
			
			public const int PrivateDataHomePhone = 2131296467;
			
			public const int PrivateDataInn = 2131296468;
			
			public const int PrivateDataKpp = 2131296469;
			
			public const int PrivateDataLastName = 2131296471;
			
			public const int PrivateDataLinkedCards = 2131296472;
			
			public const int PrivateDataMain = 2131296473;
			
			public const int PrivateDataMainDoc = 2131296474;
			
			public const int PrivateDataMainInf = 2131296512;
			
			public const int PrivateDataMobilePhone = 2131296475;
			
			public const int PrivateDataNoCardsAttached = 2131296485;
			
			public const int PrivateDataNoTransportsYet = 2131296476;
			
			public const int PrivateDataPatronymic = 2131296477;
			
			public const int PrivateDataRegisterAddress = 2131296478;
			
			public const int PrivateDataResidenceAddress = 2131296479;
			
			public const int PrivateDataRights = 2131296460;
			
			public const int PrivateDataSerialNumber = 2131297173;
			
			public const int PrivateDataSnils = 2131296480;
			
			public const int PrivateDataTransport = 2131296481;
			
			public const int PrivateDataTransportVehicles = 2131296513;
			
			/// <summary>
			/// The PrivateData_Issue… and Pass… entries run 2131296696 to 2131296701 (IssueBy,
			/// IssueDate, IssueDept, PassNumber, PassSeries, PassSeriesAndNumber); PassportNumber
			/// and PassportSeries are other entries at 2131296916 and 2131296917.
			/// </summary>
			public const int PrivateData_IssueBy = 2131296696;
			
			public const int PrivateData_IssueDate = 2131296697;
			
			public const int PrivateData_IssueDept = 2131296698;
			
			public const int PrivateData_PassNumber = 2131296699;
			
			public const int PrivateData_PassSeries = 2131296700;
			
			public const int PrivateData_PassSeriesAndNumber = 2131296701;
			
			public const int PrivatePayerCode = 2131296482;
			
			public const int PrivatePolicyBody = 2131296909;
			
			public const int PrivateTerms = 2131296403;
			
			public const int PrivateTermsSpanHtml = 2131296404;
			
			public const int Profile = 2131296405;
			
			public const int ProfileExitConfirm = 2131297981;
			
			public const int ProfileView_CameraSettingsPermission = 2131297917;
			
			public const int ProfileView_Verification = 2131297916;
			
			public const int Profile_AddChild = 2131297884;
			
			public const int Profile_AddEmployees = 2131296705;
			
			public const int Profile_AddVehicles = 2131296704;
			
			public const int Profile_AdditionalData = 2131297686;
			
			/// <summary>
			/// The role labels run Profile_Chief 2131298106, Draft_Admin 2131298107, Admin
			/// 2131298108, Draft_Employee 2131298109 and Employee 2131298110, and each matching
			/// _Actions entry is six above (Profile_Admin_Actions is 2131298114).
			/// Profile_Employee_Full (2131298111) breaks the pattern, so a role table should name
			/// both constants per role.
			/// </summary>
			public const int Profile_Admin = 2131298108;
			
			public const int Profile_Admin_Actions = 2131298114;
			
			public const int Profile_Avatar = 2131297949;
			
			public const int Profile_BankCards = 2131297206;
			
			public const int Profile_BirthCertificate = 2131297848;
			
			public const int Profile_Cards = 2131296706;
			
			public const int Profile_Cars = 2131296707;
			
			public const int Profile_ChangeUser = 2131297200;
			
			public const int Profile_Chief = 2131298106;
			
			public const int Profile_Chief_Actions = 2131298112;
			
			public const int Profile_ChildInfo = 2131297877;
			
			public const int Profile_ChildPatronymic = 2131297888;
			
			public const int Profile_Children = 2131297856;
			
			public const int Profile_ConfirmDeleteChildData = 2131297885;
			
			public const int Profile_ContactInfo = 2131296708;
			
			public const int Profile_ContactOrganizationData = 2131297689;
			
			public const int Profile_Contact_Data = 2131298135;
			
			public const int Profile_DeleteRecord = 2131297886;
			
			public const int Profile_Documents = 2131296709;
			
			public const int Profile_Draft_Admin = 2131298107;
			
			public const int Profile_Draft_Admin_Actions = 2131298113;
			
			public const int Profile_Draft_Employee = 2131298109;
			
			public const int Profile_Draft_Employee_Actions = 2131298115;
			
			public const int Profile_EditList = 2131296710;
			
			public const int Profile_EmailOranization = 2131297690;
			
			public const int Profile_EmailOranizationFooterNoEmail = 2131297693;
			
			public const int Profile_EmailOranizationTitle = 2131297692;
			
			public const int Profile_EmailOranizationTitleNotConfirmed = 2131297694;
			
			public const int Profile_EmailOranizationTitlePending = 2131297695;
			
			public const int Profile_Employee = 2131298110;
			
			public const int Profile_Employee_Actions = 2131298116;
			
			public const int Profile_Employee_Full = 2131298111;
			
			public const int Profile_Exit = 2131298105;
			
			public const int Profile_ExitConfirm = 2131296841;
			
			public const int Profile_Gender = 2131297878;
			
			public const int Profile_HowToAddAnotherOrganization = 2131297688;
			
			public const int Profile_Inn = 2131297879;
			
			public const int Profile_Kids = 2131297874;
			
			public const int Profile_MainOrganizationData = 2131297687;
			
			public const int Profile_MedicalInsurance = 2131297849;
			
			public const int Profile_MilitaryID = 2131297855;
			
			public const int Profile_MultiPass = 2131297854;
			
			public const int Profile_MultiPassShort = 2131297868;
			
			public const int Profile_NoAddedVeicles = 2131296702;
			
			public const int Profile_Org_Contacts_Title = 2131298134;
			
			public const int Profile_Org_Info_Title = 2131298133;
			
			public const int Profile_Service_View_Title = 2131298132;
			
			public const int Profile_Snils = 2131297880;
			
			public const int Profile_SnilsAlreadyRegistered = 2131297830;
			
			public const int Profile_SnilsAlreadyRegisteredMessage = 2131297831;
			
			public const int Profile_TitileMain = 2131296686;
			
			public const int Profile_VehiclesTitle = 2131296703;
			
			public const int Profile_Verification = 2131296717;
			
			public const int Profile_VerificationAlert = 2131297076;
			
			public const int Profile_WhyNeedEmailOranization = 2131297691;
			
			public const int PullToRefresh = 2131296842;
			
			public const int PushAndSms = 2131297741;
			
			public const int PushEn = 2131296522;
			
			public const int PushOptionHint = 2131297739;
			
			public const int PushOptionSettingsTimezone = 2131297467;
			
			public const int PushOptionTypes = 2131297468;
			
			public const int PushOptionYourTimezone = 2131297469;
			
			public const int PushOptions = 2131296406;
			
			public const int PushOptions_PageTitle = 2131296407;
			
			public const int PushOptionСonvenientTime = 2131297470;
			
			public const int PushTime = 2131296446;
			
			public const int PushTypes = 2131296447;
			
			/// <summary>
			/// Push_Option_While_Not_Confirmed_Email through Push_Option_Page_Title are 2131298143
			/// to 2131298146, while PushOptions_PageTitle is 2131296407; the underscored and the
			/// run-together prefixes are separate entries.
			/// </summary>
			public const int Push_Option_Page_Title = 2131298146;
			
			public const int Push_Option_Setup_Your_Own = 2131298145;
			
			public const int Push_Option_While_Not_Confirmed_Email = 2131298143;
			
			public const int Push_Option_While_Not_Specified_Email = 2131298144;
			
			public const int RadioItemNotSelectedLabel = 2131296556;
			
			public const int Rate = 2131296585;
			
			/// <summary>
			/// The Rate… entries run RateLikeApp 2131297368, RateAppStore 2131297369,
			/// RateWriteToSupport 2131297370, then RateButtonNotNow, DontLike, Like and
			/// WriteToSupport from 2131297371 to 2131297374.
			/// </summary>
			public const int RateAppStore = 2131297369;
			
			public const int RateButtonDontLike = 2131297372;
			
			public const int RateButtonLike = 2131297373;
			
			public const int RateButtonNotNow = 2131297371;
			
			public const int RateButtonWriteToSupport = 2131297374;
			
			public const int RateDescription = 2131296589;
			
			public const int RateIsMarked = 2131297449;
			
			public const int RateLikeApp = 2131297368;
			
			public const int RateQuality = 2131297450;
			
			public const int RateWriteToSupport = 2131297370;
			
			public const int Ready = 2131296968;
			
			public const int ReasonsToDecline = 2131296637;
			
			public const int ReasonsToProvision = 2131296638;
			
			public const int ReasonsToProvisionDecline = 2131296623;
			
			public const int ReceiptTime = 2131296970;
			
			public const int ReceiveProfit = 2131296499;
			
			public const int Received = 2131296491;
			
			public const int Reception = 2131296616;
			
			public const int RecipientCategory = 2131296624;
			
			public const int RefMaterials = 2131296408;
			
			public const int Refresh = 2131296844;
			
			/// <summary>
			/// RegAddressDelete (2131297589) and LivingAddressDelete (2131297590) directly follow
			/// the ManualAddress_ block and precede DebtsFilterAll (2131297591).
			/// </summary>
			public const int RegAddressDelete = 2131297589;
			
			public const int RegCertificate = 2131298206;
			
			public const int RegionAutoDescription = 2131297725;
			
			public const int RegionAutoDetect = 2131297717;
			
			public const int RegionChange = 2131297742;
			
			public const int RegionDescription = 2131297723;
			
			public const int RegionManualSelect = 2131297719;
			
			public const int RegionNotSelected = 2131297499;
			
			public const int RegionSelectQuestion = 2131297721;
			
			public const int RegionSelected = 2131297498;
			
			public const int RegionSelection = 2131297353;
			
			public const int RegionService = 2131297713;
			
			public const int Region_EnterRegion = 2131297744;
			
			public const int Region_UnableLocation = 2131297743;
			
			public const int Regions = 2131296602;
			
			public const int Register = 2131296409;
			
			public const int RegisterReasons = 2131296410;
			
			public const int RegistrationCenters = 2131298228;
			
			public const int RegistrationSerialNumber = 2131296944;
			
			public const int RegistrationSign = 2131296945;
			
			/// <summary>
			/// RegistrationTutorialTabEmployee, TabManager, Title and the three Item_1 texts are
			/// 2131298147 to 2131298152, just below the StartWorkTutorial entries that begin at
			/// 2131298153.
			/// </summary>
			public const int RegistrationTutorialTabEmployee = 2131298147;
			
			public const int RegistrationTutorialTabManager = 2131298148;
			
			public const int RegistrationTutorialTitle = 2131298149;
			
			public const int RegistrationTutorial_Item_1_InfoTtext = 2131298150;
			
			public const int RegistrationTutorial_Item_1_SubBodyText = 2131298151;
			
			public const int RegistrationTutorial_Item_1_SubText = 2131298152;
			
			public const int RegistrationUsageTerms = 2131296851;
			
			public const int Reject = 2131297597;
			
			public const int RejectSteps = 2131296617;
			
			public const int ReleaseToRefresh = 2131296843;
			
			public const int Relogin = 2131298235;
			
			public const int Repeat = 2131297649;
			
			public const int ReplacePhoto = 2131296567;
			
			public const int Reply = 2131296590;
			
			public const int ReportFineGeps = 2131297834;
			
			public const int RequestPayCompletePushOption = 2131296448;
			
			public const int RequestStatusPushOption = 2131296449;
			
			public const int Requests = 2131296411;
			
			public const int RequiredDocuments = 2131296641;
			
			public const int ResendPincode = 2131296412;
			
			public const int Restore = 2131297049;
			
			public const int RestoreAccess = 2131298243;
			
			public const int Restoring = 2131297051;
			
			public const int RubleDot = 2131297132;
			
			public const int RusFed = 2131296791;
			
			/// <summary>
			/// RussiaShortSupportPhone and RussiaSupportPhone are 2131296413 and 2131296414, while
			/// the WP variants of the support phones, RussiaSupportPhoneWP (2131297059) and
			/// OtherCountrySupportPhoneWP (2131297058), sit in a different range.
			/// </summary>
			public const int RussiaShortSupportPhone = 2131296413;
			
			public const int RussiaSupportPhone = 2131296414;
			
			public const int RussiaSupportPhoneWP = 2131297059;
			
			public const int SMS = 2131296523;
			
			public const int Save = 2131296483;
			
			public const int SaveCatalogDialog = 2131296599;
			
			public const int SaveOrSendСheck = 2131297660;
			
			public const int Saving = 2131297086;
			
			public const int SavingData = 2131297087;
			
			public const int Schedule = 2131296618;
			
			public const int Scheduled_Checking_Title = 2131298017;
			
			public const int Search = 2131296415;
			
			public const int SearchNoData = 2131297487;
			
			public const int SearchPlaceholder = 2131297486;
			
			public const int Search_QueryNoData = 2131297989;
			
			public const int Select = 2131296562;
			
			public const int SelectDate = 2131297335;
			
			public const int SelectOffice = 2131296952;
			
			public const int SelectOrg_Title = 2131298002;
			
			public const int SelectRegionService = 2131297710;
			
			public const int Send = 2131296580;
			
			public const int SendOn = 2131297528;
			
			public const int SendPush = 2131296450;
			
			public const int SendToEmail = 2131297064;
			
			public const int SendToFMS = 2131297297;
			
			public const int SendToZENDATRA = 2131297298;
			
			public const int SendToSupport = 2131297299;
			
			public const int Sended = 2131296492;
			
			public const int Sender = 2131296953;
			
			public const int SertificateOverduePushOption = 2131296451;
			
			public const int Service = 2131296558;
			
			public const int ServiceCatalog = 2131296592;
			
			public const int ServiceCenter = 2131296519;
			
			public const int ServiceCentres = 2131296828;
			
			public const int ServiceDescription = 2131296642;
			
			public const int ServiceDetailsComplex_AutoregionBannerHeader = 2131297495;
			
			public const int ServiceDetailsComplex_AutoregionBannerText = 2131297496;
			
			public const int ServiceError = 2131296793;
			
			public const int ServiceNotFount = 2131296667;
			
			public const int ServiceProvidedBy = 2131296533;
			
			public const int ServiceProvider = 2131296544;
			
			public const int ServiceProvisionResult = 2131296625;
			
			public const int ServiceProvisionTime = 2131296626;
			
			public const int ServiceUnavailable = 2131296951;
			
			public const int Services = 2131296416;
			
			public const int ServicesByDepartment = 2131296594;
			
			public const int ServicesByDepartmentInRegion = 2131296595;
			
			public const int ServicesInfo = 2131296417;
			
			public const int ServicesLiteProfileError = 2131296914;
			
			public const int ServicesSituations = 2131296548;
			
			public const int SessionExpired = 2131296646;
			
			public const int SetupComfortableNotifications = 2131297894;
			
			public const int Share = 2131296584;
			
			public const int ShareDescription = 2131296591;
			
			/// <summary>
			/// SharedPrefsAuthority (2131298220) and SharedPrefsAuthorityBusiness (2131298221) are
			/// adjacent entries; whichever one the caller passes decides which stored text is read.
			/// </summary>
			public const int SharedPrefsAuthority = 2131298220;
			
			public const int SharedPrefsAuthorityBusiness = 2131298221;
			
			public const int Show = 2131297766;
			
			public const int ShowActionsOrder = 2131296577;
			
			public const int ShowAll = 2131296639;
			
			public const int ShowAllOrderStatuses = 2131296587;
			
			public const int ShowHistoryEvents = 2131296537;
			
			public const int ShowMore = 2131296581;
			
			public const int ShowOrderHistory = 2131296576;
			
			public const int SimilarServices = 2131296549;
			
			public const int Situations = 2131297778;
			
			public const int Skip = 2131296443;
			
			public const int SmsNotAllowed = 2131297740;
			
			public const int Snils = 2131296418;
			
			public const int SnilsHint = 2131296419;
			
			public const int SnilsInfo = 2131297003;
			
			public const int SnilsUnchanged = 2131296435;
			
			public const int Snils_EnterYourData = 2131297219;
			
			public const int Snils_SendOnCheckButtonText = 2131297220;
			
			public const int Snils_SendYourData = 2131297221;
			
			public const int Snils_SendYourDataTitle = 2131297222;
			
			public const int Specify = 2131296915;
			
			public const int Splash_SurveyText = 2131297364;
			
			public const int Staff = 2131296350;
			
			public const int StaratWorkTutorial = 2131297990;
			
			public const int Start = 2131296921;
			
			public const int StartWorkTutorialTabAdd = 2131298153;
			
			public const int StartWorkTutorialTabEmployee = 2131298154;
			
			public const int StartWorkTutorialTabJoin = 2131298155;
			
			public const int StartWorkTutorialTabManager = 2131298156;
			
			public const int StartWorkTutorialTitle = 2131298157;
			
			public const int StartWorkTutorial_HeaderApprove = 2131298177;
			
			public const int StartWorkTutorial_HeaderCorfim = 2131298178;
			
			public const int StartWorkTutorial_HeaderJoin = 2131298179;
			
			/// <summary>
			/// The 14 StartWorkTutorial_Item_ constants run 2131298158 to 2131298171 in name order,
			/// after the four Tab entries and Title (2131298153 to 2131298157). The Header entries
			/// (2131298177 to 2131298179) and the Subtitle entries (2131298181 to 2131298183) come
			/// later, with other entries between.
			/// </summary>
			public const int StartWorkTutorial_Item_1_Account_InfoText = 2131298158;
			
			public const int StartWorkTutorial_Item_1_Account_SubBodyText = 2131298159;
			
			public const int StartWorkTutorial_Item_1_Organization_InfoText = 2131298160;
			
			public const int StartWorkTutorial_Item_1_Organization_SubBodyText = 2131298161;
			
			public const int StartWorkTutorial_Item_1_Person_InfoText = 2131298162;
			
			public const int StartWorkTutorial_Item_1_Person_SubBodyText = 2131298163;
			
			public const int StartWorkTutorial_Item_2_Organization_InfoText = 2131298164;
			
			public const int StartWorkTutorial_Item_2_Organization_SubBodyText = 2131298165;
			
			public const int StartWorkTutorial_Item_3_Organization_InfoText = 2131298166;
			
			public const int StartWorkTutorial_Item_3_Organization_Sub_1_BodyText = 2131298167;
			
			public const int StartWorkTutorial_Item_3_Organization_Sub_1_HeaderText = 2131298168;
			
			public const int StartWorkTutorial_Item_3_Organization_Sub_2_BodyText = 2131298169;
			
			public const int StartWorkTutorial_Item_3_Organization_Sub_2_HeaderText = 2131298170;
			
			public const int StartWorkTutorial_Item_3_Organization_Sub_2_LinkText = 2131298171;
			
			public const int StartworkTutorialSubtitle_Account = 2131298181;
			
			public const int StartworkTutorialSubtitle_Organization = 2131298183;
			
			public const int StartworkTutorialSubtitle_Person = 2131298182;
			
			public const int StateProcedureName = 2131296612;
			
			public const int Subscribe = 2131297705;
			
			public const int SummRuble = 2131296950;
			
			public const int Suport_NewMessageInfBlockText = 2131297358;
			
			public const int Support = 2131296420;
			
			public const int SupportEmail = 2131296421;
			
			public const int SupportEmptyMessage = 2131296866;
			
			public const int SupportEmptyMessageNew = 2131296867;
			
			public const int SupportFeedback_CommentTitle = 2131297624;
			
			public const int SupportFeedback_NetworkError = 2131297673;
			
			public const int SupportFeedback_PageTitle = 2131297622;
			
			public const int SupportFeedback_RateTitle = 2131297623;
			
			public const int SupportFeedback_YourComment = 2131297625;
			
			public const int SupportGoToFeed = 2131297696;
			
			public const int SupportInWorkEmptyMessage = 2131297164;
			
			public const int SupportLongName = 2131296755;
			
			public const int SupportMaxSizeInfo = 2131297061;
			
			public const int SupportMessageDetails_DeleteMessages = 2131296770;
			
			public const int SupportMessageDetails_GiveFeedback = 2131297621;
			
			public const int SupportMessageDetails_Hide = 2131296771;
			
			public const int SupportMessageDetails_HideFeedback = 2131297627;
			
			public const int SupportMessageDetails_Messages = 2131296772;
			
			public const int SupportMessageDetails_NoDataHeader = 2131297307;
			
			/// <summary>
			/// NoMoreThanOne (2131297304) and NoMoreThanTree (2131297306) are two apart because
			/// Orders_WantToDeleteOrder takes 2131297305, and NoDataHeader is 2131297307; the
			/// numbers in the names do not reflect the values.
			/// </summary>
			public const int SupportMessageDetails_NoMoreThanOne = 2131297304;
			
			public const int SupportMessageDetails_NoMoreThanTree = 2131297306;
			
			public const int SupportMessageDetails_Reply = 2131296773;
			
			public const int SupportMessageDetails_ShowFeedback = 2131297626;
			
			public const int SupportMessageDetails_ShowStatusHistory = 2131296774;
			
			public const int SupportMessageSubject = 2131296424;
			
			public const int SupportMessagesBanner_Body = 2131297357;
			
			public const int SupportMessagesBanner_Header = 2131297356;
			
			public const int SupportNewMessage_Attachments = 2131296754;
			
			public const int SupportNewMessage_BillNumber = 2131296756;
			
			public const int SupportNewMessage_DriverLicence = 2131296757;
			
			public const int SupportNewMessage_Info = 2131296758;
			
			public const int SupportNewMessage_InfoDescription = 2131296759;
			
			public const int SupportNewMessage_NavToMessages = 2131297008;
			
			public const int SupportNewMessage_RegNumber = 2131296760;
			
			public const int SupportNewMessage_Resolution = 2131296761;
			
			public const int SupportNewMessage_ResolutionDate = 2131296762;
			
			public const int SupportNewMessage_SentAlert = 2131296899;
			
			public const int SupportNewMessage_Transaction = 2131296763;
			
			public const int SupportNewMessage_Type = 2131296764;
			
			public const int SupportPortal = 2131296423;
			
			public const int SupportQuestionNotFound = 2131297912;
			
			public const int SupportReplyMessage_Header = 2131296775;
			
			public const int SupportReplyMessage_PreviousMessage = 2131296776;
			
			public const int SupportReplyMessage_ReplyAlert = 2131296900;
			
			public const int SupportTelegram = 2131297561;
			
			public const int SupportTelegramAccount = 2131297562;
			
			public const int SupportUnavaliable_Body = 2131297929;
			
			public const int SupportUnavaliable_Footer = 2131297931;
			
			public const int SupportUnavaliable_Header = 2131297933;
			
			public const int SupportWeb = 2131296422;
			
			public const int Support_Call = 2131297846;
			
			public const int Support_ChoiceSubject = 2131296425;
			
			public const int Support_CommunicationMethod = 2131297844;
			
			public const int Support_DidnFindAnswer = 2131297840;
			
			public const int Support_EmptyMessages = 2131297289;
			
			/// <summary>
			/// Most FAQ answers are one above their question (Q_1 2131297393 and A_1 2131297394,
			/// Q_11 2131297415 and A_11 2131297416), but the pairing breaks for 10 and 22, so a
			/// question-to-answer lookup should pair constants by name, not add 1.
			/// </summary>
			public const int Support_FAQ_A_1 = 2131297394;
			
			/// <summary>
			/// For question 10, Q_10 is 2131297411 and the answers A_10A, A_10I and A_10 follow at
			/// 2131297412, 2131297413 and 2131297414, so A_10 is Q_10 + 3. A_10W is 2131297472, 61
			/// past Q_10.
			/// </summary>
			public const int Support_FAQ_A_10 = 2131297414;
			
			public const int Support_FAQ_A_10A = 2131297412;
			
			public const int Support_FAQ_A_10I = 2131297413;
			
			public const int Support_FAQ_A_10W = 2131297472;
			
			public const int Support_FAQ_A_11 = 2131297416;
			
			public const int Support_FAQ_A_12 = 2131297418;
			
			public const int Support_FAQ_A_13 = 2131297420;
			
			public const int Support_FAQ_A_14 = 2131297422;
			
			public const int Support_FAQ_A_15 = 2131297424;
			
			public const int Support_FAQ_A_16 = 2131297426;
			
			/// <summary>
			/// Q_18 and A_18 (2131297427 and 2131297428) are valued below Q_17 and A_17 (2131297429
			/// and 2131297430), so ordering FAQ items by ID swaps 17 and 18.
			/// </summary>
			public const int Support_FAQ_A_17 = 2131297430;
			
			public const int Support_FAQ_A_18 = 2131297428;
			
			public const int Support_FAQ_A_19 = 2131297432;
			
			public const int Support_FAQ_A_2 = 2131297396;
			
			public const int Support_FAQ_A_20 = 2131297434;
			
			public const int Support_FAQ_A_21 = 2131297436;
			
			/// <summary>
			/// A_22 is 2131297439, two above Q_22 (2131297437), because Q_22droid takes 2131297438
			/// between them.
			/// </summary>
			public const int Support_FAQ_A_22 = 2131297439;
			
			public const int Support_FAQ_A_3 = 2131297398;
			
			public const int Support_FAQ_A_4 = 2131297400;
			
			public const int Support_FAQ_A_5 = 2131297402;
			
			public const int Support_FAQ_A_6 = 2131297404;
			
			public const int Support_FAQ_A_7 = 2131297406;
			
			public const int Support_FAQ_A_8 = 2131297408;
			
			public const int Support_FAQ_A_9 = 2131297410;
			
			public const int Support_FAQ_Q_1 = 2131297393;
			
			public const int Support_FAQ_Q_10 = 2131297411;
			
			public const int Support_FAQ_Q_11 = 2131297415;
			
			public const int Support_FAQ_Q_12 = 2131297417;
			
			public const int Support_FAQ_Q_13 = 2131297419;
			
			public const int Support_FAQ_Q_14 = 2131297421;
			
			public const int Support_FAQ_Q_15 = 2131297423;
			
			public const int Support_FAQ_Q_16 = 2131297425;
			
			public const int Support_FAQ_Q_17 = 2131297429;
			
			public const int Support_FAQ_Q_18 = 2131297427;
			
			public const int Support_FAQ_Q_19 = 2131297431;
			
			public const int Support_FAQ_Q_2 = 2131297395;
			
			public const int Support_FAQ_Q_20 = 2131297433;
			
			public const int Support_FAQ_Q_21 = 2131297435;
			
			public const int Support_FAQ_Q_22 = 2131297437;
			
			public const int Support_FAQ_Q_22droid = 2131297438;
			
			public const int Support_FAQ_Q_3 = 2131297397;
			
			public const int Support_FAQ_Q_4 = 2131297399;
			
			public const int Support_FAQ_Q_5 = 2131297401;
			
			public const int Support_FAQ_Q_6 = 2131297403;
			
			public const int Support_FAQ_Q_7 = 2131297405;
			
			public const int Support_FAQ_Q_8 = 2131297407;
			
			public const int Support_FAQ_Q_9 = 2131297409;
			
			public const int Support_Faq = 2131297290;
			
			public const int Support_Faq_Next = 2131297841;
			
			public const int Support_History = 2131297291;
			
			public const int Support_HowToContack = 2131297843;
			
			public const int Support_InSocialNetworks = 2131297845;
			
			public const int Support_MessagesHistoryTitle = 2131297847;
			
			public const int Support_OtherThemes = 2131297842;
			
			public const int Support_Payments = 2131296427;
			
			public const int Support_SelectFaqTheme = 2131297839;
			
			public const int Support_Service = 2131296428;
			
			public const int Support_Subject = 2131296426;
			
			public const int Support_WriteToUs = 2131297276;
			
			public const int Support_epgu = 2131297908;
			
			public const int Support_newgosuslugi = 2131297909;
			
			public const int Surcharges = 2131297924;
			
			public const int SurnameNameRequiredIfExist = 2131297136;
			
			/// <summary>
			/// SurveyTitleText, SurveyDepartment, SurveyService, SurveyProcedure, SurveyServiceDate
			/// and SurveyButtonTitle are 2131297666 to 2131297671 in the order a survey form lists
			/// them, not in name order.
			/// </summary>
			public const int SurveyButtonTitle = 2131297671;
			
			public const int SurveyDepartment = 2131297667;
			
			public const int SurveyProcedure = 2131297669;
			
			public const int SurveyService = 2131297668;
			
			public const int SurveyServiceDate = 2131297670;
			
			public const int SurveyTitleText = 2131297666;
			
			public const int SurveyView_SendError = 2131297893;
			
			/// <summary>
			/// The rating labels are VeryBad 2131296941, Bad 2131296934, Normal 2131296937, Good
			/// 2131296936 and VeryGood 2131296942, so their values do not rise with the rating;
			/// mapping a five-point score to a label needs an explicit array of these constants.
			/// </summary>
			public const int Survey_Bad = 2131296934;
			
			public const int Survey_ChooseAnswer = 2131296935;
			
			public const int Survey_Good = 2131296936;
			
			public const int Survey_Normal = 2131296937;
			
			public const int Survey_Rate = 2131297361;
			
			public const int Survey_ServiceRenderDate = 2131297362;
			
			public const int Survey_ShouldFillAllAnswers = 2131297363;
			
			public const int Survey_Skipped = 2131296938;
			
			public const int Survey_ThankYou = 2131296939;
			
			public const int Survey_TitleFormat = 2131296940;
			
			public const int Survey_VeryBad = 2131296941;
			
			public const int Survey_VeryGood = 2131296942;
			
			public const int SystemMessage_Error_ConnectionTimeout = 2131298172;
			
			public const int SystemMessage_Error_Network = 2131298173;
			
			public const int TakeNewPhoto = 2131296564;
			
			public const int TakePhoto = 2131297889;
			
			public const int TaxDebtDetailsNoAccurualIdSubTitle = 2131297159;
			
			public const int TaxDebtDetailsNoAccurualIdText = 2131297160;
			
			public const int TaxDebtEmptyMessage = 2131296868;
			
			/// <summary>
			/// The ten TaxDebtInnRequest_, TaxDebtInnResponse_ and TaxDebtRequest_ entries run
			/// 2131296811 to 2131296820 in exactly the order they are written, from
			/// TaxDebtInnRequest_ButtonText to TaxDebtRequest_WhatIsInn.
			/// </summary>
			public const int TaxDebtInnRequest_ButtonText = 2131296811;
			
			public const int TaxDebtInnRequest_Header = 2131296812;
			
			public const int TaxDebtInnRequest_PassportDate = 2131296813;
			
			public const int TaxDebtInnRequest_PassportNumber = 2131296814;
			
			public const int TaxDebtInnResponse_ForThatData = 2131296815;
			
			public const int TaxDebtInnResponse_Header = 2131296816;
			
			public const int TaxDebtInnResponse_TryEditData = 2131296817;
			
			public const int TaxDebtRequest_InnButtonText = 2131296818;
			
			public const int TaxDebtRequest_InnInfo = 2131296819;
			
			public const int TaxDebtRequest_WhatIsInn = 2131296820;
			
			public const int TaxDebts = 2131296500;
			
			public const int TaxPayer = 2131296668;
			
			public const int TearmsPrefixWp = 2131296429;
			
			public const int TechnicalSupport = 2131297231;
			
			public const int TermsOfUseOfRegistration = 2131298234;
			
			public const int TermsPrefix = 2131296430;
			
			/// <summary>
			/// ThirdPartyOrderRejection_TitleFormat, CheckboxTextFormat, InfoFormat,
			/// InfoFormatDroid and PageTitle are 2131297598 to 2131297602, with TitleFormat lowest
			/// although it is written last.
			/// </summary>
			public const int ThirdPartyOrderRejection_CheckboxTextFormat = 2131297599;
			
			public const int ThirdPartyOrderRejection_InfoFormat = 2131297600;
			
			public const int ThirdPartyOrderRejection_InfoFormatDroid = 2131297601;
			
			public const int ThirdPartyOrderRejection_PageTitle = 2131297602;
			
			public const int ThirdPartyOrderRejection_TitleFormat = 2131297598;
			
			public const int TimeZone = 2131296452;
			
			public const int Title = 2131296946;
			
			public const int To = 2131297093;
			
			public const int ToCancel = 2131296561;
			
			public const int ToSettings = 2131297738;
			
			public const int Today = 2131296507;
			
			public const int Tomorrow = 2131296501;
			
			public const int TotalString = 2131297815;
			
			public const int Treatment = 2131296954;
			
			public const int TreatmentTheme = 2131296955;
			
			public const int TreatmentType = 2131296956;
			
			public const int TurnedOff = 2131297141;
			
			public const int TurnedOn = 2131297142;
			
			public const int Type = 2131296644;
			
			/// <summary>
			/// UIN (2131297155) and UINCancelledError (2131297948) lie outside the run 2131297632
			/// to 2131297648 that holds the other UIN… scanner, error, payment and about entries.
			/// </summary>
			public const int UIN = 2131297155;
			
			public const int UINAbout = 2131297643;
			
			public const int UINAboutTitle = 2131297644;
			
			public const int UINCancelledError = 2131297948;
			
			public const int UINEnterDocumentNumber = 2131297633;
			
			public const int UINNoDebt = 2131297641;
			
			public const int UINNoDebtDisclaimer = 2131297642;
			
			public const int UINPayed = 2131297645;
			
			public const int UINPayedDescription = 2131297646;
			
			public const int UINScanDocument = 2131297632;
			
			public const int UINScanError = 2131297637;
			
			public const int UINScanErrorDescription = 2131297638;
			
			public const int UINScanErrorDescriptionRepeat = 2131297639;
			
			public const int UINScanRepeat = 2131297640;
			
			public const int UINScannerDescription = 2131297647;
			
			public const int UINScannerTitle = 2131297648;
			
			public const int UINUnableToPayError = 2131297635;
			
			public const int UINUnableToPayErrorDescription = 2131297636;
			
			public const int UINWriteToSupport = 2131297634;
			
			/// <summary>
			/// UnScheduled_Checking_Title (2131298019) and Scheduled_Checking_Title (2131298017)
			/// fill two of the gaps between the early month entries, which is why Month_Jan to
			/// Month_Apr are two apart.
			/// </summary>
			public const int UnScheduled_Checking_Title = 2131298019;
			
			public const int UnableGetLocation = 2131297491;
			
			public const int UnauthorizedSupMessData = 2131297166;
			
			public const int UnauthorizedSupportMessage_AlertEmptyData = 2131296890;
			
			public const int UnnecessaryField = 2131296792;
			
			public const int Until = 2131297816;
			
			public const int UsageTerms = 2131296431;
			
			public const int UsageTerms2 = 2131296920;
			
			public const int UsageTermsSpanHtml = 2131296432;
			
			public const int UsePincodeToCompleteLogin = 2131296433;
			
			public const int UserInfo = 2131296442;
			
			public const int UserPincodeSetReason = 2131296434;
			
			/// <summary>
			/// UserPincode_WrongSecond is 2131297004 and UserPincode_SetCode and _VerifyCode are
			/// 2131297006 and 2131297007, with DepartmentEmptyServices at 2131297005 between; the
			/// avatar texts are 2131297869 to 2131297871.
			/// </summary>
			public const int UserPincode_AvatarTextFormat = 2131297869;
			
			public const int UserPincode_NoAvatarText = 2131297870;
			
			public const int UserPincode_NoAvatarText_Droid = 2131297871;
			
			public const int UserPincode_SetCode = 2131297006;
			
			public const int UserPincode_VerifyCode = 2131297007;
			
			public const int UserPincode_WrongSecond = 2131297004;
			
			public const int Vehicle = 2131296840;
			
			public const int Vehicle_Founded_Template = 2131298128;
			
			public const int Vehicle_List_Title = 2131298131;
			
			public const int Vehicle_Total = 2131298129;
			
			/// <summary>
			/// By value these run VehiclesBannerAttention 2131297325, VehiclesBannerAttentionWP
			/// 2131297326, VehiclesBannerAttention2Header 2131297327 and VehiclesBannerAttention2
			/// 2131297328, the reverse of the order the last three are written in.
			/// </summary>
			public const int VehiclesBannerAttention = 2131297325;
			
			public const int VehiclesBannerAttention2 = 2131297328;
			
			public const int VehiclesBannerAttention2Header = 2131297327;
			
			public const int VehiclesBannerAttentionWP = 2131297326;
			
			/// <summary>
			/// Vehicles_Name, Vehicles_RegNumber and Vehicles_Sts are 2131296994 to 2131296996,
			/// while Vehicles_AddVeh (2131297292), Vehicles_DummyName (2131297283),
			/// Vehicles_ConfirmDeleteFormat (2131297083) and Vehicles_CantAdd (2131297112) are
			/// scattered elsewhere.
			/// </summary>
			public const int Vehicles_AddVeh = 2131297292;
			
			public const int Vehicles_CantAdd = 2131297112;
			
			public const int Vehicles_ConfirmDeleteFormat = 2131297083;
			
			public const int Vehicles_DummyName = 2131297283;
			
			public const int Vehicles_Name = 2131296994;
			
			public const int Vehicles_RegNumber = 2131296995;
			
			public const int Vehicles_Sts = 2131296996;
			
			public const int VerificationBannerAfter = 2131297011;
			
			public const int VerificationBannerFirstParagraph = 2131297012;
			
			public const int VerificationBannerMoreOpportunities = 2131297013;
			
			public const int VerificationBannerNow = 2131297014;
			
			public const int VerificationBannerSecondParagraph = 2131297015;
			
			/// <summary>
			/// The nine VerificationMethod_ entries fill 2131296741 to 2131296749, each _Sub one
			/// above its method (DS 2131296741 and DS_Sub 2131296742), and they follow directly
			/// after AutoVerification_EverithingIsOk (2131296740).
			/// </summary>
			public const int VerificationMethod_DS = 2131296741;
			
			public const int VerificationMethod_DS_Sub = 2131296742;
			
			public const int VerificationMethod_Header = 2131296743;
			
			public const int VerificationMethod_Letter = 2131296744;
			
			public const int VerificationMethod_Letter_Sub = 2131296745;
			
			public const int VerificationMethod_PersonalAppeal = 2131296746;
			
			public const int VerificationMethod_PersonalAppeal_Sub = 2131296747;
			
			public const int VerificationMethod_Text1 = 2131296748;
			
			public const int VerificationMethod_Text2 = 2131296749;
			
			public const int Verify = 2131296653;
			
			public const int Version = 2131297488;
			
			/// <summary>
			/// ViaDigitalLetter_Deliever, ViaDigitalLetter_Header, ViaDigitalSign_ApproveThisWay,
			/// ViaDigitalSign_Header and ViaPersonalAppeal_Header are 2131296718 to 2131296722,
			/// while ViaDigitalSignature_HtmlText is 2131297019, a separate entry.
			/// </summary>
			public const int ViaDigitalLetter_Deliever = 2131296718;
			
			public const int ViaDigitalLetter_Header = 2131296719;
			
			public const int ViaDigitalSign_ApproveThisWay = 2131296720;
			
			public const int ViaDigitalSign_Header = 2131296721;
			
			public const int ViaDigitalSignature_HtmlText = 2131297019;
			
			public const int ViaPersonalAppeal_Header = 2131296722;
			
			public const int ViolationReason = 2131297009;
			
			public const int Violation_None = 2131297985;
			
			public const int Violation_Template = 2131297986;
			
			public const int WaitToPayTaxFunction = 2131297040;
			
			public const int WaysToCreateOrder = 2131296627;
			
			public const int WaysToTakeResult = 2131296628;
			
			public const int WebAuthTimeoutError = 2131297708;
			
			/// <summary>
			/// The WebFormServiceVM_ entries run ServiceUnavalible 2131298186 to Undefined
			/// 2131298193. WebFormServiceVM_EditRights (2131298189) and the unprefixed EditRights
			/// (2131298195) are different entries, as are WebFormServiceVM_HowCreateAcount
			/// (2131298190) and HowCreateAcount (2131298196).
			/// </summary>
			public const int WebFormServiceVM_CreateSoleProprietorAccount_Legal = 2131298191;
			
			public const int WebFormServiceVM_EditRights = 2131298189;
			
			public const int WebFormServiceVM_HowCreateAcount = 2131298190;
			
			public const int WebFormServiceVM_LoginHowSoleProprietor = 2131298192;
			
			public const int WebFormServiceVM_ServiceAvalibleForForinger = 2131298187;
			
			public const int WebFormServiceVM_ServiceAvalibleForPerson = 2131298188;
			
			public const int WebFormServiceVM_ServiceUnavalible = 2131298186;
			
			public const int WebFormServiceVM_Undefined = 2131298193;
			
			public const int WebFormService_PaymentFormat = 2131297576;
			
			public const int WebForm_ConfirmHint = 2131297482;
			
			public const int WebForm_FrguButtonText = 2131297484;
			
			public const int WebForm_VerificateHint = 2131297483;
			
			public const int Website = 2131297509;
			
			public const int WelcomeEmptyPhotoUser = 2131298233;
			
			public const int WelcomeUser = 2131297971;
			
			public const int WelcomeUser_Template = 2131297970;
			
			public const int WhantToPayCash = 2131297928;
			
			public const int WhatYourNextSteps = 2131296535;
			
			public const int Whom = 2131296957;
			
			public const int WhyComission = 2131297139;
			
			public const int WithDiscount = 2131297558;
			
			public const int WithoutDiscount = 2131297559;
			
			public const int WorkDataChangeHelp = 2131297514;
			
			public const int Work_Phone_Title = 2131296465;
			
			public const int WriteSupport = 2131296869;
			
			public const int Yes = 2131296826;
			
			public const int Yesterday = 2131296487;
			
			public const int YouAreUnhappy = 2131297995;
			
			public const int YouAreUnhappyDescription = 2131297996;
			
			public const int YourDebt = 2131296658;
			
			public const int YourGibddFines = 2131296662;
			
			public const int YourInn = 2131296823;
			
			public const int YourNextStep = 2131296550;
			
			/// <summary>
			/// The Zhkh entries use two prefixes, Zhkh and Zkh: ZhkhProviderTooltip to
			/// ZkhPayerCodeTooltip run 2131296893 to 2131296897, the ZhkhDebtDetails… entries and
			/// ZhkhDetailsCostExplain run 2131296923 to 2131296929, and ZhkhDebtAppeal_Header is
			/// 2131296965.
			/// </summary>
			public const int ZhkhDebtAppeal_Header = 2131296965;
			
			public const int ZhkhDebtDetailsBillDate = 2131296923;
			
			public const int ZhkhDebtDetailsCost = 2131296924;
			
			public const int ZhkhDebtDetailsFaceBill = 2131296925;
			
			public const int ZhkhDebtDetailsPeriod = 2131296926;
			
			public const int ZhkhDebtDetailsPurpose = 2131296927;
			
			public const int ZhkhDebtDetailsStatus = 2131296928;
			
			public const int ZhkhDetailsCostExplain = 2131296929;
			
			public const int ZhkhMosenergoDontFind = 2131296931;
			
			public const int ZhkhProviderTooltip = 2131296893;
			
			public const int ZhkhSelectProvider = 2131296894;
			
			public const int ZhkhTitle = 2131296895;
			
			public const int ZkhPayerCode = 2131296896;
			
			public const int ZkhPayerCodeTooltip = 2131296897;
			
			/// <summary>
			/// The 39 abc_ constants occupy 2131296288 to 2131296327 with a single gap at
			/// 2131296315, which is search_menu_title; the twelve abc_font_family_ entries take the
			/// upper part of that span, 2131296316 to 2131296327.
			/// </summary>
			public const int abc_action_bar_home_description = 2131296288;
			
			public const int abc_action_bar_up_description = 2131296289;
			
			public const int abc_action_menu_overflow_description = 2131296290;
			
			public const int abc_action_mode_done = 2131296291;
			
			public const int abc_activity_chooser_view_see_all = 2131296292;
			
			public const int abc_activitychooserview_choose_application = 2131296293;
			
			public const int abc_capital_off = 2131296294;
			
			public const int abc_capital_on = 2131296295;
			
			public const int abc_font_family_body_1_material = 2131296316;
			
			public const int abc_font_family_body_2_material = 2131296317;
			
			public const int abc_font_family_button_material = 2131296318;
			
			public const int abc_font_family_caption_material = 2131296319;
			
			public const int abc_font_family_display_1_material = 2131296320;
			
			public const int abc_font_family_display_2_material = 2131296321;
			
			public const int abc_font_family_display_3_material = 2131296322;
			
			public const int abc_font_family_display_4_material = 2131296323;
			
			public const int abc_font_family_headline_material = 2131296324;
			
			public const int abc_font_family_menu_material = 2131296325;
			
			public const int abc_font_family_subhead_material = 2131296326;
			
			public const int abc_font_family_title_material = 2131296327;
			
			public const int abc_menu_alt_shortcut_label = 2131296296;
			
			public const int abc_menu_ctrl_shortcut_label = 2131296297;
			
			public const int abc_menu_delete_shortcut_label = 2131296298;
			
			public const int abc_menu_enter_shortcut_label = 2131296299;
			
			public const int abc_menu_function_shortcut_label = 2131296300;
			
			public const int abc_menu_meta_shortcut_label = 2131296301;
			
			public const int abc_menu_shift_shortcut_label = 2131296302;
			
			public const int abc_menu_space_shortcut_label = 2131296303;
			
			public const int abc_menu_sym_shortcut_label = 2131296304;
			
			public const int abc_prepend_shortcut_label = 2131296305;
			
			public const int abc_search_hint = 2131296306;
			
			public const int abc_searchview_description_clear = 2131296307;
			
			public const int abc_searchview_description_query = 2131296308;
			
			public const int abc_searchview_description_search = 2131296309;
			
			public const int abc_searchview_description_submit = 2131296310;
			
			public const int abc_searchview_description_voice = 2131296311;
			
			public const int abc_shareactionprovider_share_with = 2131296312;
			
			public const int abc_shareactionprovider_share_with_application = 2131296313;
			
			public const int abc_toolbar_collapse_description = 2131296314;
			
			public const int aboutapp_minkom = 2131297074;
			
			public const int aboutapp_minkom_desc = 2131297075;
			
			public const int appbar_scrolling_view_behavior = 2131296328;
			
			public const int bottom_sheet_behavior = 2131296329;
			
			public const int character_counter_content_description = 2131296330;
			
			public const int character_counter_pattern = 2131296331;
			
			/// <summary>
			/// 2131298245 is the largest value in the class, entry 1989 (0x7C5) in 0x7F0907C5; it
			/// is still 16,185,402 below int.MaxValue, so every value here fits in a positive int.
			/// </summary>
			public const int check_sign_link = 2131298245;
			
			/// <summary>
			/// The 17 common_ entries fill 2131296264 to 2131296280, starting at
			/// common_google_play_services_unknown_issue and ending at
			/// common_signin_button_text_long. The values 2131296281 to 2131296286 are s1 to s6,
			/// and 2131296287 is fcm_fallback_notification_channel_label.
			/// </summary>
			public const int common_google_play_services_enable_button = 2131296265;
			
			public const int common_google_play_services_enable_text = 2131296266;
			
			public const int common_google_play_services_enable_title = 2131296267;
			
			public const int common_google_play_services_install_button = 2131296268;
			
			public const int common_google_play_services_install_text = 2131296269;
			
			public const int common_google_play_services_install_title = 2131296270;
			
			public const int common_google_play_services_notification_ticker = 2131296271;
			
			public const int common_google_play_services_unknown_issue = 2131296264;
			
			public const int common_google_play_services_unsupported_text = 2131296272;
			
			public const int common_google_play_services_update_button = 2131296273;
			
			public const int common_google_play_services_update_text = 2131296274;
			
			public const int common_google_play_services_update_title = 2131296275;
			
			public const int common_google_play_services_updating_text = 2131296276;
			
			public const int common_google_play_services_wear_update_text = 2131296277;
			
			public const int common_open_on_phone = 2131296278;
			
			public const int common_signin_button_text = 2131296279;
			
			public const int common_signin_button_text_long = 2131296280;
			
			public const int copy = 2131298225;
			
			public const int ddd = 2131296846;
			
			/// <summary>
			/// default_notification_channel_id (2131298222) is one below
			/// default_notification_channel_description (2131298223), and AppName, copy,
			/// telegram_link, AnotherOrg and RegistrationCenters follow from 2131298224 to
			/// 2131298228.
			/// </summary>
			public const int default_notification_channel_description = 2131298223;
			
			public const int default_notification_channel_id = 2131298222;
			
			public const int default_web_client_id = 2131296258;
			
			public const int employee_empty_found = 2131298238;
			
			public const int employee_empty_list = 2131298239;
			
			public const int fab_scroll_shrink_grow_autohide_behavior = 2131296345;
			
			public const int fab_transformation_scrim_behavior = 2131296332;
			
			public const int fab_transformation_sheet_behavior = 2131296333;
			
			public const int fcm_fallback_notification_channel_label = 2131296287;
			
			/// <summary>
			/// The fingerprint entries run fingerprintDescription 2131297674, useFingerprint
			/// 2131297675, fingerPrintFailed 2131297676, fingerPrintSuccess 2131297677 and
			/// fingerprintHint 2131297678, so the mixed casing of fingerPrint and fingerprint must
			/// be typed exactly.
			/// </summary>
			public const int fingerPrintFailed = 2131297676;
			
			public const int fingerPrintSuccess = 2131297677;
			
			public const int fingerprintDescription = 2131297674;
			
			public const int fingerprintHint = 2131297678;
			
			public const int firebase_database_url = 2131296259;
			
			/// <summary>
			/// gcm_defaultSenderId is 2131296256, entry index 0 (0x7F090000) and the lowest value
			/// here. google_app_id, default_web_client_id, firebase_database_url, google_api_key,
			/// google_crash_reporting_api_key, google_storage_bucket and
			/// gcm_fallback_notification_channel_label take entries 1 to 7.
			/// </summary>
			public const int gcm_defaultSenderId = 2131296256;
			
			public const int gcm_fallback_notification_channel_label = 2131296263;
			
			public const int google_api_key = 2131296260;
			
			public const int google_app_id = 2131296257;
			
			public const int google_crash_reporting_api_key = 2131296261;
			
			public const int google_storage_bucket = 2131296262;
			
			public const int hide_bottom_view_on_scroll_behavior = 2131296334;
			
			/// <summary>
			/// knd_empty_found (2131298237) and Knd_Empty_Found (2131297987) differ only in case
			/// and are separate entries; employee_empty_found, employee_empty_list,
			/// vehicle_empty_found and vehicle_empty_list follow at 2131298238 to 2131298241.
			/// </summary>
			public const int knd_empty_found = 2131298237;
			
			public const int knd_filters_any_title = 2131298216;
			
			public const int knd_filters_select_date = 2131298218;
			
			public const int knd_filters_select_status = 2131298217;
			
			public const int knd_requests_title = 2131298219;
			
			public const int library_name = 2131296342;
			
			public const int mtrl_chip_close_icon_content_description = 2131296335;
			
			public const int password_toggle_content_description = 2131296336;
			
			public const int path_password_eye = 2131296337;
			
			public const int path_password_eye_mask_strike_through = 2131296338;
			
			public const int path_password_eye_mask_visible = 2131296339;
			
			public const int path_password_strike_through = 2131296340;
			
			public const int registation_tutorial_subtitle = 2131298242;
			
			public const int s1 = 2131296281;
			
			public const int s2 = 2131296282;
			
			public const int s3 = 2131296283;
			
			public const int s4 = 2131296284;
			
			public const int s5 = 2131296285;
			
			public const int s6 = 2131296286;
			
			public const int search_menu_title = 2131296315;
			
			public const int status_bar_notification_info_overflow = 2131296341;
			
			public const int telegram_link = 2131298226;
			
			public const int useFingerprint = 2131297675;
			
			public const int vehicle_empty_found = 2131298240;
			
			public const int vehicle_empty_list = 2131298241;
			
			/// <summary>
			/// view_scroll_translation_autohide_behavior is 2131296346, next to
			/// fab_scroll_shrink_grow_autohide_behavior (2131296345), while the other behavior
			/// entries (appbar_scrolling_view_behavior through hide_bottom_view_on_scroll_behavior)
			/// lie lower, from 2131296328 to 2131296334.
			/// </summary>
			public const int view_scroll_translation_autohide_behavior = 2131296346;
		}
	}
}
