// Stand-in for Mono.Android (plain host stand-in): Android.Telephony (the host has no phone).
using System;

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        TelephonyManager()
        {
        }
    }
}

namespace Android.Telephony.Data
{
    public sealed class ApnSetting : Java.Lang.Object
    {
        ApnSetting()
        {
        }
    }
}
