/*
 * Shows one declaration requirement and lets the user send it for checking or fill it in again.
 * Activated loads the requirement through the content provider with query arguments chosen by
 * StatusCode, stores it in Requirement and derives CheckDate, then SetupButtons sets the button
 * flags and BuildItems turns the data into sections of rows. Both methods read and write inherited
 * state (StatusCode, the button flags, MinutesAfterCheck), so SetupButtons must run before
 * BuildItems. OnFillAgain and OnWaitingEnded rerun this pair when the user restarts or the waiting
 * period ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.KNO;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Helpers;

namespace SolnoLor.Common.Business.ViewModels.Kno.Requirements
{
    public class KnoDeclarationRequirementViewModel: KnoBaseRequirementViewModel
    {
		public override string PageTitle
		{
			get { return StringResources_Business.KNO_DeclarationRequirementt_PageTitle; }
		}

		public KnoDeclarationRequirementViewModel(IKnoBusinessContentProvider contentProvider)
			: base(contentProvider) { }


		public override async void Activated()
		{
			base.Activated();
			await LoadData();
		}

		protected override void OnWaitingEnded()
		{
			base.OnWaitingEnded();
			SetupButtons();
			RaisePropertyChanged(() => Sections);
		}

		/// <summary>
		/// Shows the loading indicator, fetches the requirement, and calls DataLoaded whether or
		/// not the response passed CheckServiceResponse.
		/// </summary>
		async Task LoadData()
		{
			ShowIndicator(StringResources.Loading);

			BaseServiceResponse<KnoRequirementResponse> response;
			switch (StatusCode)
			{
				// An unfilled requirement is requested with no answer options; a passed or sent
				// one is requested with WithoutAnswer and true. Any other StatusCode throws, so it
				// must be one of these three before activation.
				case KnoReqStatusCode.Unfilled:
					response = await ContentProvider.GetRequirement
						(AgencyId, ReqListId, ReqInListId,
						 null, null, null);
					break;
				case KnoReqStatusCode.Passed:
				case KnoReqStatusCode.Sent:
					response = await ContentProvider.GetRequirement
					(AgencyId, ReqListId, ReqInListId, 
						RequirementAnswersType.WithoutAnswer, true, null);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			HideIndicator();
			if (CheckServiceResponse(response)
			   && response.Data != null)
			{
				Requirement = response.Data;
				// CheckDate is set only for a passed declaration with a delay. With DeclDelay 3600
				// it is now minus (86400 − 3600) = 82800 seconds, 23 hours in the past.
				CheckDate = Requirement.DeclDelay.HasValue
							&& Requirement.DeclStatusCode == KnoReqStatusCode.Passed
								? (DateTime?) DateTime.UtcNow.AddSeconds(-(86400 - Requirement.DeclDelay.Value))
								: null;
				SetupButtons();
				BuildItems();
			}

			DataLoaded();
		}

		/// <summary>
		/// Replaces _sections on every call rather than appending, so it can be rerun after a
		/// restart.
		/// </summary>
		void BuildItems()
		{
			_sections = new List<SectionItem>();

			//First section
			var first = new SectionItem();
			first.Rows.Add(new TitleRow()
			{
				TextAligment = ItemTextAligment.Center,
				Title = Requirement.ReqName
			});
			first.Rows.Add(new TextRow()
			{
				TextAligment = ItemTextAligment.Center,
				Title = Requirement.DeclStatusName,
				TitleColor = Requirement.DeclStatusCode.GetStatusColor()
			});

			// The waiting row appears only while the time since the check is still below
			// TimeToNewAtempt.
			if (CheckDate.HasValue
				&& MinutesAfterCheck < TimeToNewAtempt)
			{
				AddWaitingRow(first);
			}
			_sections.Add(first);

			//List section
			var section3 = new SectionItem();
			section3.Rows.AddRange(Requirement.QuestionList.Select(ConventToRowItem));
		   _sections.Add(section3); 


			// The button sections depend on the flags that SetupButtons has just set.
			if (SendToCheckButtonVisible)
			{
				AddDeclareButton();
			}
			if (FillAgainButtonVisible)
			{
				AddFillAgainButton();
			}

			RaisePropertyChanged(()=>Sections);
		}

		void AddFillAgainButton()
		{
			var section = new SectionItem();
			AgainRow = new ButtonRow
			{
				Title = StringResources_Business.KNO_DeclarationRequirement_SendAgainButtonTitle,
				ButtonEnabled = FillAgainButtonEnabled,
				Style = ButtonStyle.Blue
			};
			AgainRow.OnSelectItemHandler += (sender, args) => OnFillAgain();

			section.Rows.Add(AgainRow);
			_sections.Add(section);
		}

		/// <summary>
		/// Remembers the previous status in OldStatus, switches to Unfilled and clears every
		/// answer, then rebuilds the buttons and rows as an empty form.
		/// </summary>
		void OnFillAgain()
		{
			OldStatus = StatusCode;
			StatusCode = KnoReqStatusCode.Unfilled;
			foreach (var reqQuestion in Requirement.QuestionList)
			{
				reqQuestion.Answer = null;
			}
			SetupButtons();
			BuildItems();
		}

		/// <summary>
		/// Unfilled shows the send button disabled and hides fill-again. Passed and Sent hide send
		/// and enable fill-again. Other statuses leave the flags unchanged.
		/// </summary>
		void SetupButtons()
		{
			switch (StatusCode)
			{
				case KnoReqStatusCode.Unfilled:
					SendToCheckButtonVisible = true;
					SendToCheckButtonEnabled = false;
					FillAgainButtonVisible = false;
					break;
				case KnoReqStatusCode.Passed:
				case KnoReqStatusCode.Sent:
					SendToCheckButtonVisible = false;
					FillAgainButtonVisible = true;
					FillAgainButtonEnabled = true;
					break;
				default:
					break;
			}
			// For Passed, fill-again is enabled only when no check time is known or more than
			// TimeToNewAtempt minutes have passed.
			if (StatusCode == KnoReqStatusCode.Passed)
			{
				FillAgainButtonEnabled = !MinutesAfterCheck.HasValue
				                         || MinutesAfterCheck > TimeToNewAtempt;
			}
		}

		void AddDeclareButton()
		{
			var section = new SectionItem();
			SendRow = new ButtonRow
			{
				Title = StringResources_Business.KNO_DeclarationRequirement_SendDeclarationButtonTitle,
				ButtonEnabled = SendToCheckButtonEnabled,
				Style = ButtonStyle.Blue
			};
			SendRow.OnSelectItemHandler += (sender, args) => OnSendDeclare();

			section.Rows.Add(SendRow);
			_sections.Add(section);
		}
	}
}
