/*
 * Two-value swipe direction enum and a bool callback taking a sender and nullable Guid.
 */
using System;

namespace SolnoLor.Business.Droid.Helpers
{
    public enum SwipeToDismissDirection
    {
        Vertical,
        Horizontal
    }

    public delegate bool SwipeDismissCallback(object sender, Guid? guid);
}
