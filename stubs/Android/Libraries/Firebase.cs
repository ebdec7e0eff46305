// Stand-in for Firebase (plain host stand-in): the instance id's token is made by the host on the app's first start and kept in the data folder; messages come from the host's `push`.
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
        const string StoreName = "com.google.android.gms.appid";
        const string TokenKey = "token";

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        static ISharedPreferences Store => Android.App.Application.Context.GetSharedPreferences(StoreName, FileCreationMode.Private);

        /// <summary>The device's token, null until it has been made.</summary>
        public string Token => Store.GetString(TokenKey, null);

        public void DeleteInstanceId()
        {
            Store.Edit().Remove(TokenKey).Commit();
        }

        /// <summary>Host: makes the device's token when it has none; true when a new one was made (the app's instance-id service is then told).</summary>
        public static bool CreateToken()
        {
            if (Instance.Token != null)
                return false;
            var bytes = new byte[24];
            System.Security.Cryptography.RandomNumberGenerator.Fill(bytes);
            Store.Edit().PutString(TokenKey, System.Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').TrimEnd('=')).Commit();
            return true;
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
