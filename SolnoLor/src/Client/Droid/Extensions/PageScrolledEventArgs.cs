/*
 * Event argument type carrying a position index, a fractional offset and a pixel offset.
 */
using System;

namespace SolnoLor.Client.Droid.Extensions
{
    public class PageScrolledEventArgs : EventArgs
    {
        public int Position { get; set; }
        public float PositionOffset { get; set; }
        public int PositionOffsetPixels { get; set; }
    }
}
