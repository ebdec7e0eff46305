/*
 * A risk informer tile has a fixed type and sort position. It never reports itself inactive or
 * changed. Selecting it opens the agency list without parameters. Its response is stored as
 * delivered, and the risk count is copied from it for display next to the title and button text.
 */
using System.Threading.Tasks;
using MvvmCross.Plugins.WebBrowser;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.Common.Business.ViewModels.Kno.Agency;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.Entities.Informers;
using SolnoLor.Entities.Informers;

namespace SolnoLor.Common.Business.ViewModels.Entities.Informers
{
    public class KnoRisksInformerViewModel : InformerEntityViewModel<KnoRisksInformerResult>
    {
        /// <summary>
        /// Always false, so this tile is never treated as inactive.
        /// </summary>
        public override async Task<bool> CheckNotActive()
        {
            return false;
        }

        public override async Task<bool> CheckParamsChanged()
        {
            return false;
        }

        public override string Title => StringResources_Business.Kno_Informer_Text;
        public string ActionText => StringResources_Business.Kno_Informer_Button;

        public override void InformerSelect(bool withFilter = true)
        {
            ShowViewModel<KnoAgencyListViewModel>();
        }

        public override DebtType InformerType => DebtType.KnoRisk;

        /// <summary>
        /// The container hides the tile by setting Hidden; it is inserted first, so it sorts first.
        /// </summary>
        public override bool IsVisible => Status != ServiceInformerStatus.Hidden;

        /// <summary>
        /// Fixed index 0.
        /// </summary>
        public override int SortIndex => 0;

        public override KnoRisksInformerResult Response { get; protected set; }

        public int RisksCount { get; private set; }

        /// <summary>
        /// Called with each new result; both stored values are replaced together.
        /// </summary>
        public override void SetResponse(KnoRisksInformerResult response)
        {
            Response = response;
            // A null response or missing content yields a count of 0 rather than an exception.
            RisksCount = response?.Content?.risksCount ?? 0;
        }
    }
}
