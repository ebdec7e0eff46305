namespace SolnoLor.Business.Droid.Extensions
{
    using System;

    /// <summary>
    /// Event data carrying the scroll state as a plain int.
    /// </summary>
    public class PageScrollStateChangedEventArgs : EventArgs
    {
        public int State { get; set; }
    }
}
