// Stand-in for Mono.Android (plain host stand-in): namespace Android (the platform's permission names and the framework resource ids the code uses).
using System;

namespace Android
{
    public sealed class Manifest : Java.Lang.Object
    {
        Manifest()
        {
        }

        public sealed class Permission : Java.Lang.Object
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string UseFingerprint = "android.permission.USE_FINGERPRINT";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";

            Permission()
            {
            }
        }
    }

    public sealed class Resource : Java.Lang.Object
    {
        Resource()
        {
        }

        public static class Id
        {
            public const int Content = 16908290;
            public const int Message = 16908299;
            public const int Tabcontent = 16908305;
            public const int Tabs = 16908307;
            public const int Text1 = 16908308;
            public const int Home = 16908332;
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SelectDialogItem = 17367057;
        }
    }
}
