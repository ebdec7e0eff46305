/*
 * Handler signature taking a sender and PageScrollStateChangedEventArgs.
 */
using SolnoLor.Business.Droid.Extensions;

namespace SolnoLor.Business.Droid.Extensions
{
    public delegate void PageScrollStateChangedEventHandler(object sender, PageScrollStateChangedEventArgs args);
}
