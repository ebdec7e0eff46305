/*
 * Declares two empty subclasses that differ from KndAdditionalDetailViewModel only by type.
 */
namespace SolnoLor.Common.Business.ViewModels.Knd
{
    public class KndAdditionalLevelOneDetailViewModel : KndAdditionalDetailViewModel
    {
    }

    public class KndAdditionalLevelTwoDetailViewModel : KndAdditionalDetailViewModel
    {
    }
}
