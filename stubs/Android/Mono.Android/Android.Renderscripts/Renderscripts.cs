// Stand-in for Mono.Android (plain host stand-in): Android.Renderscripts (only imported by the code; no script runs).
using System;

namespace Android.Renderscripts
{
    public class RenderScript : Java.Lang.Object
    {
        RenderScript()
        {
        }
    }
}
