/*
 * Shows the result screen after a requirement is finished. Init stores a Parameter that every
 * displayed text depends on: the page title, button title, status text and message are chosen by
 * KnoType, and for SelfTest also by IsDeclaring. The two commands leave the screen by sending
 * BackNavigationHint presentation changes that name the view model types to return to.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.Business.ViewModels.Kno.Agency;
using SolnoLor.Common.Hints;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.KNO;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
	public class KnoRequirementResultViewModel : BusyCapableViewModel
	{
		/// <summary>
		/// Navigation argument. ReqName is put into the main text, and IsNavigatedFromAgencyDetail
		/// hides the list button.
		/// </summary>
		public class Parameter
		{
			public string ReqName { get; set; }
			public bool IsNavigatedFromAgencyDetail { get; set; }
			public KnoReqType KnoType { get; set; }
			public bool IsDeclaring { get; set; }
		}

		/// <summary>
		/// Stays null until Init runs, and every text property reads it, so Init must come before
		/// any binding reads them.
		/// </summary>
		Parameter Param { get; set; }

		public override string PageTitle
		{
			get { return GetPageTitle(); }
		}

		public string ToMainScreenButtonTitle
		{
			get { return StringResources_Business.Kno_Requirement_Result_ToMainScreenButtonTitle; }
		}

		public string ToListScreenButtonTile
		{
			get { return GetToReqListButtonTitle (); }
		}

		/// <summary>
		/// A user who came from the agency detail screen has no list to return to, so only the
		/// main-screen button is offered.
		/// </summary>
		public bool IsToListButtonVisible
		{
			get { return !Param.IsNavigatedFromAgencyDetail; }
		}

		public string StatusText
		{
			get { return GetStatusText (); }
		}

		public string MainText
		{
			get { return GetMainText (); }
		}

		ICommand _goToListScreenCommand;

		ICommand _goToMainScreenCommand;

		public ICommand GoToListScreenCommand
		{
			get
			{
				// The command is created on first access and then cached, so bindings always get
				// the same instance.
				_goToListScreenCommand = _goToListScreenCommand ?? new MvxCommand(OnGoToListScreen);
				return _goToListScreenCommand;
			}
		}

		public ICommand GoToMainScreenCommand
		{
			get
			{
				_goToMainScreenCommand = _goToMainScreenCommand ?? new MvxCommand(OnGoToMainScreen);
				return _goToMainScreenCommand;
			}
		}

		public void Init(Parameter param)
		{
			Param = param;
		}

		/// <summary>
		/// Nothing is fetched here, so loading ends as soon as the screen is activated.
		/// </summary>
		public override void Activated ()
		{
			base.Activated();
			DataLoaded();
		}

		void OnGoToMainScreen()
		{
			// Goes back to the agency detail screen.
			ChangePresentation(new BackNavigationHint()
			{
				ViewModelTypes = new List<System.Type>
				{
					typeof(KnoAgencyDetailViewModel)
				}
			});
		}

		void OnGoToListScreen()
		{
			// Names both list levels, so the same hint can return to either the second-level list
			// or the top-level list.
			ChangePresentation(new BackNavigationHint()
			{
				ViewModelTypes = new List<System.Type>
				{
					typeof(KnoRequirementsLevel2ListViewModel),
					typeof(KnoRequirementsListViewModel)
				}
			});
		}

		string GetPageTitle()
		{
			switch (Param.KnoType)
			{
				case KnoReqType.Mandatory:
					return StringResources_Business.KNO_RequirementsList_Mandatory_PageTitle;
				case KnoReqType.SelfTest:
					return StringResources_Business.KNO_Detail_AssessmentBlock_Title;
				case KnoReqType.Declaring:
					return StringResources_Business.KNO_DeclarationRequirementt_PageTitle;
				default:
					return string.Empty;
			}

		}

		string GetToReqListButtonTitle()
		{
			switch (Param.KnoType)
			{
				case KnoReqType.Mandatory:
					return StringResources_Business.Kno_Requirement_Result_ToMandatoryListButtonTitle;
				case KnoReqType.SelfTest:
					return StringResources_Business.Kno_Requirement_Result_ToSelftestListButtonTitle;
				case KnoReqType.Declaring:
					return StringResources_Business.Kno_Requirement_Result_ToDeclatarionListButtonTitle;
				default:
					return string.Empty;
			}

		}

		/// <summary>
		/// SelfTest depends on IsDeclaring: true gives StatusText1, as Declaring does, and false
		/// gives StatusText2, as Mandatory does. An unknown type gives an empty string.
		/// </summary>
		string GetStatusText()
		{
			switch (Param.KnoType)
			{
				case KnoReqType.Mandatory:
					return StringResources_Business.Kno_Requirement_Result_StatusText2;
				case KnoReqType.SelfTest:
					return Param.IsDeclaring
							? StringResources_Business.Kno_Requirement_Result_StatusText1
							: StringResources_Business.Kno_Requirement_Result_StatusText2;
				case KnoReqType.Declaring:
					return StringResources_Business.Kno_Requirement_Result_StatusText1;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Each branch puts Param.ReqName into a resource format string. SelfTest picks between two
		/// formats by IsDeclaring, and an unknown type gives an empty string.
		/// </summary>
		string GetMainText()
		{
			switch (Param.KnoType)
			{
				case KnoReqType.Mandatory:
					return string.Format(StringResources_Business.Kno_Requirement_Result_SelftestText, Param.ReqName);
				case KnoReqType.SelfTest:
					return Param.IsDeclaring
							? string.Format(StringResources_Business.Kno_Requirement_Result_MandatoryText, Param.ReqName)
							: string.Format(StringResources_Business.Kno_Requirement_Result_SelftestText, Param.ReqName);
				case KnoReqType.Declaring:
					return string.Format(StringResources_Business.Kno_Requirement_Result_DeclarationText, Param.ReqName);
				default:
					return string.Empty;
			}
		}
	}
}
