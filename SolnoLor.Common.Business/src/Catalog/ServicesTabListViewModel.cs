/*
 * Service catalog screen with two tabs, services then situations. The selected tab key is tracked
 * with change notification. On Android the back action navigates to ServicesViewModel with Id "1"
 * instead of the default back behaviour.
 */
using System.Collections.Generic;
using SolnoLor.Common.ViewModels.Base;
using MvvmCross.Core.ViewModels;
using System.Linq.Expressions;
using SolnoLor.Common.Helpers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Utilities.Interfaces;
using SolnoLor.Utilities;
using SolnoLor.Utilities.TargetPlatform;

namespace SolnoLor.Common.Business.ViewModels.Catalog
{
	/// <summary>
	/// Immutable pair of a tab's display name and its tab-type key.
	/// </summary>
	public class ServicesTabItem
	{
		public readonly string Name;
		public readonly string TabType;

		public ServicesTabItem(string name, string tabType)
		{
			Name = name;
			TabType = tabType;
		}
	}

	public class ServicesTabListViewModel : BusyCapableViewModel
	{
		public const string TAB_SERVICES = "TAB_SERVICES";
		public const string TAB_SITUATIONS = "TAB_SITUATIONS";

		readonly ITargetPlatform _targetPlatform;
		readonly IMetrica _metrica;
		public List<ServicesTabItem> Tabs { get; set;}

		string _selectedTab;
		public string SelectedTab
		{
			get
			{
				return _selectedTab;
			}
			set
			{
				_selectedTab = value;
				RaisePropertyChanged(() => SelectedTab);
			}
		}

		public bool ShowLifeSituationTab { get; set; }

		public ServicesTabListViewModel(IMetrica metrica, ITargetPlatform targetPlatform)
		{
			_targetPlatform = targetPlatform;
			_metrica = metrica;

			ShowLifeSituationTab = true;
			// Tab order is fixed: services first, situations second.
			Tabs = new List<ServicesTabItem>() { new ServicesTabItem(StringResources.Services, TAB_SERVICES), new ServicesTabItem(StringResources.Situations, TAB_SITUATIONS) };
		}

		public void Init(Parameter parameter)
		{
		}

		public class Parameter
		{
			public string SelectedTab { get; set;}
			public long Date { get; set;}
		}

		public override string PageTitle { get { return  StringResources.ServiceCatalog; } }


		protected override void DoGoBackCommand()
		{
			// Both Droid and DroidTab take the explicit navigation; every other platform uses the
			// base back behaviour.
			if (_targetPlatform.Platform == Platform.Droid || _targetPlatform.Platform == Platform.DroidTab)
			{
				var parameters = new Dictionary<string, string> { { "Id", "1" }};
				ShowViewModel<ServicesViewModel>(parameters);
			}
			else
			{
				base.DoGoBackCommand();
			}
		}
	}
}
