/*
 * Delegate types for a bool ellipsis flag and for page scroll-state, scroll, selection and
 * tab-reselect events, each taking a sender and its own args type.
 */
namespace SolnoLor.Client.Droid.Extensions
{
    public delegate void EllipsizeEvent(bool ellipsized);

    public delegate void PageScrollStateChangedEventHandler(object sender, PageScrollStateChangedEventArgs args);

    public delegate void PageScrolledEventHandler(object sender, PageScrolledEventArgs args);

    public delegate void PageSelectedEventHandler(object sender, PageSelectedEventArgs args);

    public delegate void TabReselectedEventHandler(object sender, TabReselectedEventArgs args);
}
