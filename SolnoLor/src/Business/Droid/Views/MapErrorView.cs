/*
 * Shows a map error panel whose settings text is partly underlined. Tapping that text opens the
 * system location settings screen for a result. When that screen returns with the matching request
 * code, the result code is passed to listeners of OnActivityResultHandler.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using SolnoLor.Common;
using Android.Support.V7.Widget;
using SolnoLor.Common.ViewModels;
using SolnoLor.Business.Droid.Extensions;
using Android.Content;
using SolnoLor.Common.Business;
using Android.Support.V7.App;
using MvvmCross.Platform;
using MvvmCross.Droid.Shared.Attributes;
using Android.Runtime;
using Android.App;
using Android.Text.Style;
using Android.Text;

namespace SolnoLor.Business.Droid.Views
{
    public class MapErrorView : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// This request code ties the settings launch to its result in OnActivityResult.
        /// </summary>
        public int GPS_SETTINGS = 847;
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.MapErrorFragment, container, false);
            TextView tv = view.FindViewById<TextView>(Resource.Id.textMapErrorSettings);

            SpannableString ss = new SpannableString(tv.Text);
            // Underlines from character offset 85 to the end of the text, so the layout's text
            // must be at least 85 characters long or SetSpan throws.
            ss.SetSpan(new UnderlineSpan(), 85, tv.Text.Length, 0);
            tv.SetText(ss, TextView.BufferType.Spannable);

            tv.Click += delegate
            {
                Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                StartActivityForResult(intent, GPS_SETTINGS);
            };

            return view;
        }

        public event EventHandler<int> OnActivityResultHandler;
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // After the base call, results for other request codes are ignored.
            if (requestCode == GPS_SETTINGS)
            {
                OnActivityResultHandler?.Invoke(this, resultCode);
            }
        }
    }
}
