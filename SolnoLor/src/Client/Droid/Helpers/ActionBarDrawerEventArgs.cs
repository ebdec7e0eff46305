/*
 * Event data carrying a drawer view, its slide offset and an integer new state.
 */
namespace SolnoLor.Client.Droid.Helpers
{
    using System;
    using Android.Views;

    public class ActionBarDrawerEventArgs : EventArgs
    {
        public View DrawerView { get; set; }

        public float SlideOffset { get; set; }

        public int NewState { get; set; }
    }
}
