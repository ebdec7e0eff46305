/*
 * Shows one power of attorney for an employee and lets the user revoke it. Init must run first: it
 * deserializes the employee and power-of-attorney JSON strings and derives a display row, and
 * every value getter reads those fields. Activated then fills the two bindable empowerment
 * properties. RecallCommand runs Revoke, which asks the content provider to revoke by id and
 * closes the view model only when the response check passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.UI;
using SolnoLor.Common.Converters;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Employee;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Orgs;

namespace SolnoLor.Common.Business.ViewModels.Employee
{
    public class EmployeePowerOfAttorneyDetailViewModel : BusyCapableViewModel
    {
        /// <summary>
        /// Used only by Revoke to send the revoke request.
        /// </summary>
        private readonly IEmployeeContentProvider _employeeContentProvider;
        private FullEmployeeAttributes _employee;
        private PowerOfAttorneyData _powerOfAttorney;
        /// <summary>
        /// Display form built from _powerOfAttorney in Init; it supplies the issuer text, status
        /// text and colour, and the system shown.
        /// </summary>
        private PowerOfAttorneyRow _powerOfAttorneyRow;
		private string _empowermentsInline;
		private List<Empowerment> _empowerments;


		public override string PageTitle => StringResources_Business.PowerOfAttorneyTitle;

		public string PowerOfAttorneyRecall => StringResources_Business.PowerOfAttorneyRecall;

		public string PowerOfAttorneyContainsPower => StringResources_Business.PowerOfAttorneyContainsPower;

		public string PowerOfAttorneySystem => StringResources_Business.PowerOfAttorneySystem;

		public string PowerOfAttorneyValidity => StringResources_Business.PowerOfAttorneyValidity;

		public string PowerOfAttorneySigned => StringResources_Business.PowerOfAttorneySigned;

		public string EmpowermentsInline
		{
			get { return _empowermentsInline; }
			set
			{
				_empowermentsInline = value;
				RaisePropertyChanged(() => EmpowermentsInline);
			}
		}

		public List<Empowerment> Empowerments
		{
			get { return _empowerments; }
			set
			{
				_empowerments = value;
				RaisePropertyChanged(() => Empowerments);
			}
		}

		public string PowerOfAttorneyFromValue
		{
			get { return _powerOfAttorneyRow.OrgProvidePowerOfAttorneyText; }
		}

		public string PowerOfAttorneyStatusValue
		{
			get { return _powerOfAttorneyRow.StatusText; }
		}

		public MvxColor PowerOfAttorneyStatusColor
		{
			get { return _powerOfAttorneyRow.StatusColor; }
		}

		public string PowerOfAttorneySystemValue
		{
			get { return _powerOfAttorneyRow.System; }
		}

		public string PowerOfAttorneyValidityValue
		{
			get
			{
				// Both dates are formatted as day.month.year inside a fixed Russian "from … to"
				// template.
				return $"с {_powerOfAttorney.NotBefore:dd.MM.yyyy} по {_powerOfAttorney.Expired:dd.MM.yyyy}";
			}
		}

		public string PowerOfAttorneySignedValue
		{
			get { return _powerOfAttorney.SubjectContext.CeoName; }
		}

		public bool IsPossibleRecall
		{
			// Recall is offered only while no revocation time is set and the current local time
			// has not passed Expired; the exact expiry moment still counts as recallable.
			get { return !_powerOfAttorney.Revoked.HasValue && DateTime.Now <= _powerOfAttorney.Expired; }
		}

		private MvxCommand _recallCommand;
		public MvxCommand RecallCommand
		{
			// The command is created on first access and then reused, so bindings always get the
			// same instance.
			get { return _recallCommand = _recallCommand ?? new MvxCommand(Revoke); }
		}

		public EmployeePowerOfAttorneyDetailViewModel(IEmployeeContentProvider provider)
		{
		    _employeeContentProvider = provider;
		}

		public void Init(string fullEmployeeAttributes, string powerOfAttorneyData)
		{
			PageTitle = StringResources_Business.EditEmployeeTitle;
		    // The converter is resolved from the MvvmCross container each time it is needed.
		    _employee = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<FullEmployeeAttributes>(fullEmployeeAttributes);
		    _powerOfAttorney = Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<PowerOfAttorneyData>(powerOfAttorneyData);
            _powerOfAttorneyRow = PowerOfAttorneyRow.CreateFrom(_powerOfAttorney);
		}

    	public override void Activated()
    	{
			base.Activated();
			
			// Assigning through the properties raises change notifications for bound views.
			EmpowermentsInline = Inline();
			// ToList makes a separate list; the result stays null when the source list is null.
			Empowerments = _powerOfAttorney.EmpowermentList?.ToList();
		}

    	private async void Revoke()
		{
		    ShowIndicator();
			var response = await _employeeContentProvider.RevokePowerOfAttorney(_powerOfAttorney.Id.ToString());
			// When the check fails the view stays open, and the indicator is hidden in both
			// outcomes.
			if (CheckServiceResponse(response))
			{
				ReportMetricaEvent(Constants.MetrikaEvents.Delete_PowerOfAttorne);
				Close(this);
			}
			HideIndicator();
		}

		private string Inline()
		{
			// A single empowerment is shown by its name alone, without a number.
			if ((_powerOfAttorney.EmpowermentList?.Count ?? 0) == 1)
			{
				return _powerOfAttorney.EmpowermentList?[0].Name;
			}
			var index = 0;
			// Otherwise items are numbered from 1 and joined by a blank line, so names A and B
			// give "1. A\n\n2. B". An empty list yields an empty string and a null list yields
			// null.
			return _powerOfAttorney.EmpowermentList?
				.Aggregate(new StringBuilder(), (s, item) =>
			{
				var val = $"{++index}. {item.Name}";
				// The first item gets no leading separator.
				if (s.Length == 0) return s.Append(val);
				return s.Append("\n\n" + val);
			}).ToString();
		}
    }
}
