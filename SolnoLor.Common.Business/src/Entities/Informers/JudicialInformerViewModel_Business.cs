/*
 * A court-debt informer tile extends the shared judicial informer view model. Selecting it reports
 * an analytics event and navigates to the debts list, passing a filter string. The tile text is
 * chosen from the lite status, showing the total sum only when there is an alert.
 */
using System.Threading.Tasks;
using MvvmCross.Platform;
using SolnoLor.Common.Extensions;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Entities.Informers;
using SolnoLor.Utilities;
using SolnoLor.Utilities.Helpers;
using SolnoLor.Utilities.Interfaces;

namespace SolnoLor.Common.Business.ViewModels.Entities.Informers
{
    public class JudicialInformerViewModel_Business : JudicialInformerViewModel
    {
        public JudicialInformerViewModel_Business(InformersDataProvider informersDataProvider) : base(informersDataProvider)
        {
        }

        public override void InformerSelect(bool withFilter = true)
        {
            // The event parameter records that navigation started from the main screen.
            MetricaParameter param = new MetricaParameter { Parameters = { { MetrikaEvents.Params.Navigated, MetrikaEvents.Params.Main } } };
            Mvx.Resolve<IMetrica>().ReportEvent(MetrikaEvents.InformerFssp, param);
            // With a filter, the list is filtered by this informer's type name; otherwise the
            // fixed "fssp" filter is passed.
            ShowViewModel<DebtsViewModel>(withFilter
                ? new {filterParam = InformerType.ToString()}
                : new {filterParam = "fssp"});
        }

        /// <summary>
        /// Always reports unchanged parameters; the method awaits nothing and returns
        /// synchronously.
        /// </summary>
        public override async Task<bool> CheckParamsChanged()
        {
            return false;
        }

        public override string InfoString
        {
            get
            {
                switch (StatusLite)
                {
                    // An alert shows Total as a rounded, friendly-formatted sum with the ruble
                    // sign appended.
                    case ServiceInformerStatus.Alert:
                        return $"{TextHelper.SumToStringFrendly(Total, round: true)} ₽";
                    case ServiceInformerStatus.Ok:
                        return StringResources.Informers_NotFound;
                    case ServiceInformerStatus.Error:
                        return StringResources_Business.DataError;
                    case ServiceInformerStatus.NotActive:
                        return StringResources.Informers_FsspNotActive;
                    // Any other status leaves the tile text empty.
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
