/*
 * Screen shown when a service cannot be used with the current account. Init stores the service
 * name, the variant and a passport deserialized from JSON. The image, text, button title and
 * button action each switch on that variant. The three sole-proprietor variants share text, title
 * and action. PersonOnly and Foreigner open the portal with the passport's id. Init must run
 * before any of these properties are read.
 */
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Utilities;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using SolnoLor.Common.Helpers;
using SolnoLor.Entities.Orgs;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.WebBrowser;

namespace SolnoLor.Common.Business.ViewModels.Catalog
{
	public class ServiceNotAvailableViewModel : BusyCapableViewModel
	{
		string _serviceName;
		MvxCommand _buttonCommand;

		/// <summary>
		/// Drives every displayed value and the button action.
		/// </summary>
		Variant _variant;
		/// <summary>
		/// Read only by the PersonOnly and Foreigner button action.
		/// </summary>
		Passport _passport;

		public enum Variant
		{
			SoleProprietorWithDraftsAccess,
			SoleProprietorAdmin,
			SoleProprietorWithoutAccess,
			NotSoleProprietor,
			PersonOnly,
			Foreigner
		}

		public enum ImageType
		{
			Man,
			Globe,
			Face,
			Mail,
			Triangle,
			Payments
		}

		/// <summary>
		/// Navigation parameter; Serialized holds the Passport as JSON.
		/// </summary>
		public class Parameter
		{
			public Variant Variant { get; set; }
			public string ServiceName { get; set; }
			public string Serialized { get; set; }
		}

		public override string PageTitle { get { return _serviceName; } }

		public void Init(Parameter parameter)
		{
			_serviceName = parameter.ServiceName;

			_variant = parameter.Variant;
			_passport = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<Passport>(parameter.Serialized);
		}

		public string ButtonTitle { get { return GetButtonTitle(); } }
		public string Text { get { return GetText(); } }

		public ImageType Image
		{
			get
			{
				// Foreigner gets Globe, PersonOnly gets Face, and every other variant gets Man.
				switch (_variant)
				{
					case Variant.Foreigner:
						return ImageType.Globe;
					case Variant.PersonOnly:
						return ImageType.Face;
					default:
						return ImageType.Man;
				}
			}
		}

		public IMvxCommand ButtonCommand
		{
			get
			{
				// Created on first access and reused afterwards.
				_buttonCommand = _buttonCommand ?? new MvxCommand(OnButtonCommand);
				return _buttonCommand;
			}
		}

		string GetText()
		{
			switch (_variant)
			{
				case Variant.SoleProprietorWithDraftsAccess:
				case Variant.SoleProprietorAdmin:
				case Variant.SoleProprietorWithoutAccess:
					return StringResources_Business.WebFormServiceVM_LoginHowSoleProprietor;
				case Variant.NotSoleProprietor:
					return StringResources_Business.WebFormServiceVM_CreateSoleProprietorAccount_Legal;
				case Variant.PersonOnly:
					return StringResources_Business.WebFormServiceVM_ServiceAvalibleForPerson;
				case Variant.Foreigner:
					return StringResources_Business.WebFormServiceVM_ServiceAvalibleForForinger;
				// Reached only by values outside the enum, which get empty text.
				default:
					return string.Empty;
			}
		}

		string GetButtonTitle()
		{
			switch (_variant)
			{
				case Variant.SoleProprietorWithDraftsAccess:
				case Variant.SoleProprietorAdmin:
				case Variant.SoleProprietorWithoutAccess:
					return StringResources_Business.ChangeOrganization;
				case Variant.NotSoleProprietor:
					return StringResources_Business.CreateSoleProprietorAccount;
				case Variant.PersonOnly:
				case Variant.Foreigner:
					return StringResources_Business.GoToPortal;
				default:
					return string.Empty;
			}
		}

		void OnButtonCommand()
		{
			switch (_variant)
			{
				case Variant.SoleProprietorWithDraftsAccess:
				case Variant.SoleProprietorAdmin:
				case Variant.SoleProprietorWithoutAccess:
					// Opens organization selection with the left button not acting as logout.
					ShowViewModel<SelectOrganizationViewModel>(new SelectOrganizationViewModel.Parameter { LeftButtonIsLogout = false });
					break;
				case Variant.NotSoleProprietor:
					ShowViewModel<SupportQuestionDetailsViewModel>(new { link = HardFaqLinks.KakSozdatUzIp });
					break;
				case Variant.PersonOnly:
				case Variant.Foreigner:
					// Concatenates the portal URL with the passport's EpguId, then passes the
					// result through Settings.GetAuthStringParams before opening it in the
					// browser.
					Mvx.Resolve<IMvxWebBrowserTask>().ShowWebPage(Settings.GetAuthStringParams(string.Format("{0}{1}",RequestUrls.BetaPortalUrl, _passport.EpguId)));
					break;
			}
		}
	}
}
