// Stand-in for Firebase (plain host stand-in): the instance id's token is made on the app's first start and after each delete, kept in the data folder and handed to the app's instance-id service; messages come from the host's `push`.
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

        /// <summary>Drops the token; a new one is made at once and the app's instance-id service is told, as Firebase does.</summary>
        public void DeleteInstanceId()
        {
            Store.Edit().Remove(TokenKey).Commit();
            MakeToken();
        }

        /// <summary>Host: makes the device's token when it has none (the app's first start).</summary>
        public static void EnsureToken()
        {
            if (Instance.Token == null)
                MakeToken();
        }

        /// <summary>A new token, then OnTokenRefresh of the app's FirebaseInstanceIdService on the UI thread.</summary>
        static void MakeToken()
        {
            var bytes = new byte[24];
            System.Security.Cryptography.RandomNumberGenerator.Fill(bytes);
            Store.Edit().PutString(TokenKey, System.Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').TrimEnd('=')).Commit();
            System.Type[] types;
            try { types = Android.App.Application.AppAssembly?.GetTypes() ?? new System.Type[0]; }
            catch (System.Reflection.ReflectionTypeLoadException e) { types = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(e.Types, t => t != null)); }
            var service = System.Linq.Enumerable.FirstOrDefault(types, t => typeof(FirebaseInstanceIdService).IsAssignableFrom(t) && !t.IsAbstract);
            if (service != null)
                Android.App.Application.UiQueue.Post(() => ((FirebaseInstanceIdService)System.Activator.CreateInstance(service, true)).OnTokenRefresh());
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
