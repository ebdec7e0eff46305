/*
 * Handler signature taking a sender and PageSelectedEventArgs.
 */
using SolnoLor.Business.Droid.Extensions;

namespace SolnoLor.Business.Droid.Extensions
{
    public delegate void PageSelectedEventHandler(object sender, PageSelectedEventArgs args);
}
