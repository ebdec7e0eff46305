// Stand-in for Mono.Android (plain host stand-in): Android.Text.Format (a time of day holder).
using System;

namespace Android.Text.Format
{
    public class Time : Java.Lang.Object
    {
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int Second { get; set; }
    }
}
