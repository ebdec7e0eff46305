namespace SolnoLor.Business.Droid.Extensions
{
    using System;

    /// <summary>
    /// Event data carrying the position of the selected page.
    /// </summary>
    public class PageSelectedEventArgs : EventArgs
    {
        public int Position { get; set; }
    }
}
