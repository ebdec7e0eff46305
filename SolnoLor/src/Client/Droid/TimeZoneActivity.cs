/*
 * A screen titled "Time zone" with one button that opens the system date and time settings. When
 * the user returns from them, the activity closes itself if a default time zone ID is set.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Java.Util;
using SolnoLor.Client;
using SolnoLor.Client.Droid;

namespace SolnoLor.Client.Droid
{
    [Activity(Label = "Часовой пояс", Theme = "@style/AppTheme.NoActionBar")]
    public class TimeZoneActivity : AppCompatActivity
    {
        private Button _btn;
        private const int TZ_RESULT = 378;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TZDialog);
            _btn = FindViewById<Button>(Resource.Id.button1);
            _btn.Click += _btn_Click;

        }

        private void _btn_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent("android.settings.DATE_SETTINGS");
            StartActivityForResult(intent, TZ_RESULT);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // The result code and data are not examined. Only the request code and the current
            // default time zone decide whether to finish.
            if (requestCode == TZ_RESULT)
            {
                if (!string.IsNullOrEmpty(Java.Util.TimeZone.Default.ID))
                    Finish();
            }
        }
    }
}
