using System;

namespace SolnoLor.Business.Droid.Extensions
{
    /// <summary>
    /// Event data carrying the position of the reselected tab.
    /// </summary>
    public class TabReselectedEventArgs : EventArgs
    {
        public int Position { get; set; }
    }
}
