/*
 * Handler signature taking a sender and ActionBarDrawerEventArgs.
 */
namespace SolnoLor.Business.Droid.Helpers
{
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
