/*
 * Defines the integer request codes used to match permission and activity results to the requests
 * that caused them.
 */
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using SolnoLor.Common.ViewModels.Base;
using Android;
using Android.Util;
using Android.App;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.Graphics;
using Message = Android.OS.Message;
using Android.Content;
using Plugin.CurrentActivity;

namespace SolnoLor.Business.Droid
{
    public static class RequestCodes
    {
        public const int PERMISSIONS_REQUEST_LOCATION = 10;
        public const int PERMISSIONS_REQUEST_STORAGE = 11;
        public const int PERMISSIONS_REQUEST_CAMERA = 12;
        public const int PERMISSIONS_REQUEST_PHONE_STATE = 13;
        /// <summary>
        /// Each code must stay distinct so that result handlers can tell the requests apart.
        /// </summary>
        public const int PERMISSIONS_REQUEST_AT_STARTUP = 20;
        public const int PERMISSIONS_FINGERPRINT = 30;
        /// <summary>
        /// Unlike the others, this is not const, so it can be reassigned at runtime.
        /// </summary>
        public static int ERROR_VIEW_REQUEST_CODE = 60;
    }
}
