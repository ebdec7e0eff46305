// Stand-in for Mono.Android (plain host stand-in): Android.PrintServices (only imported by the code).
using System;

namespace Android.PrintServices
{
    public abstract class PrintService : Java.Lang.Object
    {
    }
}
