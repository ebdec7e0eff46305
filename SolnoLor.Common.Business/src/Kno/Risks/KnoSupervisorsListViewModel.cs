/*
 * Lists an agency's supervisors, one section each, with the agency name as page title. Init stores
 * the agency and deserializes the supervisor list from the JSON string through MvvmCross's
 * IMvxJsonConverter. Every activation rebuilds the sections. Tapping a row opens
 * KnoRiskDetailViewModel for that supervisor.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Entities.KNO;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Common.Business.ViewModels.Kno.Risks
{
	public class KnoSupervisorsListViewModel : BusyCapableViewModel, IKnoSectionListViewModel
	{
		private List<SectionItem> _sections = new List<SectionItem>();
		private long _agencyId;
		private string _agencyName;
		private List<KnoSupervisorItemResponse> _response;

		public override string PageTitle => _agencyName;

		public List<SectionItem> Sections
		{
			get => _sections;
			set {
				_sections = value;
				RaisePropertyChanged(() => Sections);
			}
		}

		public void Init(Parameter parameter)
		{
			_agencyId = parameter.AgencyId;
			_agencyName = parameter.AgencyName;
			if (!string.IsNullOrEmpty(parameter.Serialized))
			{
				_response = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<List<KnoSupervisorItemResponse>>(parameter.Serialized);
			}
		}

		public override void Activated()
		{
			base.Activated();
			BuildItems();
		}

		private void BuildItems()
		{
			_sections = new List<SectionItem>();
			// _response is only set when Init received a non-empty Serialized string; without one
			// the screen shows no sections.
			var data = (_response ?? new List<KnoSupervisorItemResponse>())
				.Select(ConventToRowItem)
				.ToList();

			// Each section has exactly one TextBlockRow, so after the count check Rows[0] exists.
			// Only the first header gets the Regular top margin; the rest keep Short.
			if (data.Count > 0 && (data.FirstOrDefault()?.Rows[0] is TextBlockRow header))
			{
				header.MarginTop = MarginValue.Regular;
			}

			_sections.AddRange(data);

			// Needed because _sections was replaced directly rather than through the setter.
			RaisePropertyChanged(() => Sections);
		}

		private SectionItem ConventToRowItem(KnoSupervisorItemResponse arg)
		{
			var section = new SectionItem();
		    var textRow = new TextBlockRow
		    {
		        ShowDisclosure = true,
		        Title = arg.SupName,
		        Data = arg,
                MarginTop = MarginValue.Short,
                MarginBottom = MarginValue.Short
            };
			textRow.OnSelectItemHandler += (sender, args) =>
			{
				// Type checks skip senders that are not rows carrying a supervisor response.
				if (sender is RowItem rowItem)
				{
					if (rowItem.Data is KnoSupervisorItemResponse risk)
					{
						// Navigation parameters are strings, so both ids are converted with
						// ToString.
						var parameters = new Dictionary<string, string>
						{
							{ "agencyId", _agencyId.ToString() },
							{ "supId", risk.SupId.ToString() }
						};
						ShowViewModel<KnoRiskDetailViewModel>(parameters);
					}
				}
			};
            section.Rows.Add(textRow);

            return section;
		}

        public class Parameter
		{
		    public string AgencyName { get; set; }
		    public long AgencyId { get; set; }
		    public string Serialized { get; set; }
		}
	}
}
