// Stand-in for Firebase (plain host stand-in): no cloud messaging here; the instance-id token is null and no message arrives.
using System.Collections.Generic;
using Android.Content;

namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        public static FirebaseApp InitializeApp(Context context)
        {
            return new FirebaseApp();
        }
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        public string Token => null;

        public void DeleteInstanceId()
        {
        }
    }

    public class FirebaseInstanceIdService : Android.App.Service
    {
        public virtual void OnTokenRefresh()
        {
        }

        public override Android.OS.IBinder OnBind(Intent intent)
        {
            return null;
        }
    }
}

namespace Firebase.Messaging
{
    public class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data)
        {
            Data = data;
        }

        public IDictionary<string, string> Data { get; }
    }

    public class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        public override Android.OS.IBinder OnBind(Intent intent)
        {
            return null;
        }
    }
}
