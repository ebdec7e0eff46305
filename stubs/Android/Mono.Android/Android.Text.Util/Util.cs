// Stand-in for Mono.Android (plain host stand-in): Android.Text.Util (only imported by the code).
using System;

namespace Android.Text.Util
{
    public class Linkify : Java.Lang.Object
    {
    }
}
