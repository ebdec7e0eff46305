/*
 * Handler signature taking a sender and TabReselectedEventArgs.
 */
namespace SolnoLor.Business.Droid.Extensions
{
    public delegate void TabReselectedEventHandler(object sender, TabReselectedEventArgs args);
}
