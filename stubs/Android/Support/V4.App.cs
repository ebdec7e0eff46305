// Stand-in for the Android Support v4 app library (plain host stand-in): fragment pager adapters over the fragment manager, and the notification and activity compat helpers.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    /// <summary>Keeps every page fragment once made; pages leaving the offscreen range are detached.</summary>
    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager fragmentManager;
        FragmentTransaction currentTransaction;
        Fragment currentPrimaryItem;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            fragmentManager = fm;
        }

        protected FragmentPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract Fragment GetItem(int position);

        public virtual long GetItemId(int position)
        {
            return position;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            currentTransaction = currentTransaction ?? fragmentManager.BeginTransaction();
            var name = "android:switcher:" + container.Id + ":" + GetItemId(position);
            var fragment = fragmentManager.FindFragmentByTag(name) ?? fragmentManager.DetachedFragment(name);
            if (fragment != null)
            {
                currentTransaction.Attach(fragment);
            }
            else
            {
                fragment = GetItem(position);
                currentTransaction.Add(container.Id, fragment, name);
            }
            if (fragment != currentPrimaryItem)
            {
                fragment.SetMenuVisibility(false);
                fragment.UserVisibleHint = false;
            }
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            currentTransaction = currentTransaction ?? fragmentManager.BeginTransaction();
            currentTransaction.Detach((Fragment)@object);
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (fragment == currentPrimaryItem)
            {
                return;
            }
            if (currentPrimaryItem != null)
            {
                currentPrimaryItem.SetMenuVisibility(false);
                currentPrimaryItem.UserVisibleHint = false;
            }
            fragment?.SetMenuVisibility(true);
            if (fragment != null)
            {
                fragment.UserVisibleHint = true;
            }
            currentPrimaryItem = fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (currentTransaction != null)
            {
                currentTransaction.CommitNowAllowingStateLoss();
                currentTransaction = null;
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return ((Fragment)@object).View == view;
        }
    }

    /// <summary>Makes page fragments as needed and removes those leaving the offscreen range.</summary>
    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager fragmentManager;
        readonly List<Fragment> fragments = new List<Fragment>();
        FragmentTransaction currentTransaction;
        Fragment currentPrimaryItem;

        protected FragmentStatePagerAdapter(FragmentManager fm)
        {
            fragmentManager = fm;
        }

        protected FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            if (position < fragments.Count && fragments[position] != null)
            {
                return fragments[position];
            }
            currentTransaction = currentTransaction ?? fragmentManager.BeginTransaction();
            var fragment = GetItem(position);
            while (fragments.Count <= position)
            {
                fragments.Add(null);
            }
            fragment.SetMenuVisibility(false);
            fragment.UserVisibleHint = false;
            fragments[position] = fragment;
            currentTransaction.Add(container.Id, fragment);
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            currentTransaction = currentTransaction ?? fragmentManager.BeginTransaction();
            var index = fragments.IndexOf(fragment);
            if (index >= 0)
            {
                fragments[index] = null;
            }
            currentTransaction.Remove(fragment);
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (fragment == currentPrimaryItem)
            {
                return;
            }
            if (currentPrimaryItem != null)
            {
                currentPrimaryItem.SetMenuVisibility(false);
                currentPrimaryItem.UserVisibleHint = false;
            }
            if (fragment != null)
            {
                fragment.SetMenuVisibility(true);
                fragment.UserVisibleHint = true;
            }
            currentPrimaryItem = fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (currentTransaction != null)
            {
                currentTransaction.CommitNowAllowingStateLoss();
                currentTransaction = null;
            }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return ((Fragment)@object).View == view;
        }

        /// <summary>
        /// RestoreState does nothing here, and DestroyItem removes a page without saving its
        /// instance state, so a page that returns is made fresh by GetItem. The library adapter
        /// saves each removed page's state and restores the pages here.
        /// </summary>
        public override void RestoreState(Android.OS.IParcelable state, Java.Lang.ClassLoader loader)
        {
        }
    }

    public static class ActivityCompat
    {
        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission)
        {
            return activity.ShouldShowRequestPermissionRationale(permission);
        }

        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
            activity.RequestPermissions(permissions, requestCode);
        }
    }

    public class NotificationCompat : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            readonly Android.App.Notification notification = new Android.App.Notification();

            public Builder(Context context)
            {
            }

            public Builder(Context context, string channelId)
            {
                ChannelId = channelId;
            }

            public string ChannelId { get; private set; }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetContentIntent(Android.App.PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            /// <summary>
            /// SetSmallIcon, SetSound, SetVibrate and SetStyle ignore their arguments in this stub.
            /// The library builder records each of them on the notification it builds.
            /// </summary>
            public Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public Builder SetSound(Android.Net.Uri sound)
            {
                return this;
            }

            public Builder SetVibrate(long[] pattern)
            {
                return this;
            }

            public Builder SetStyle(Style style)
            {
                return this;
            }

            public Builder SetChannelId(string channelId)
            {
                ChannelId = channelId;
                return this;
            }

            /// <summary>
            /// This hands back the same Notification object on every call. The library builder
            /// makes a new notification each time Build is called.
            /// </summary>
            public Android.App.Notification Build()
            {
                return notification;
            }
        }

        public abstract class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            public string Text { get; private set; }

            public BigTextStyle BigText(string text)
            {
                Text = text;
                return this;
            }
        }
    }

    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        readonly Android.App.NotificationManager manager;

        NotificationManagerCompat(Android.App.NotificationManager manager)
        {
            this.manager = manager;
        }

        public static NotificationManagerCompat From(Context context)
        {
            return new NotificationManagerCompat((Android.App.NotificationManager)context.GetSystemService(Context.NotificationService));
        }

        public bool AreNotificationsEnabled()
        {
            return manager?.AreNotificationsEnabled() ?? true;
        }
    }
}
