/*
 * Declares the rating kinds and the contract of a rating popup: ShowPopup takes a RateType, a
 * title and RateOption items, while Close and GoToAppStore take no arguments.
 */
using System.Collections.Generic;

namespace SolnoLor.Common.CustomPlugins
{
    /// <summary>
    /// Like is zero; members follow declaration order.
    /// </summary>
    public enum RateType
    {
        Like,
        Rate,
        Review,
        StillLike,
        ServiceCard,
        Complaint,
        ShowModal,
        NPS,
        Service,
        Answer,
        Application
    }

    public interface IRatePopupPlugin
    {
        void GoToAppStore();

        void ShowPopup(RateType rateType, string title, IEnumerable<RateOption> options);

        void Close();
    }
}
