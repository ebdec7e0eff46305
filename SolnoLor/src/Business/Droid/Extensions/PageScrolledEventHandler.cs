/*
 * Handler signature taking a sender and PageScrolledEventArgs.
 */
using SolnoLor.Business.Droid.Extensions;

namespace SolnoLor.Business.Droid.Extensions
{
    public delegate void PageScrolledEventHandler(object sender, PageScrolledEventArgs args);
}
