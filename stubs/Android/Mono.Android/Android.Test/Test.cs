// Stand-in for Mono.Android (plain host stand-in): Android.Test (only imported by the code).
using System;

namespace Android.Test
{
    public class AndroidTestCase : Java.Lang.Object
    {
    }
}
