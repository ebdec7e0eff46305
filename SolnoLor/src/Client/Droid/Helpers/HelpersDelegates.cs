/*
 * Delegates for drawer change events and swipe-dismiss callbacks that return bool for an optional
 * Guid, plus a two-value direction enum.
 */
using System;

namespace SolnoLor.Client.Droid.Helpers
{
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);

    public delegate bool SwipeDismissCallback(object sender, Guid? guid);

    public enum SwipeToDismissDirection
    {
        Vertical = 0,
        Horizontal = 1
    }
}
