/*
 * Host activity for screens shown before sign-in; fragments such as HtmlDisplayView are placed in
 * its content frame. OnCreate sets the layout, binds annotated views, stores the toolbar and its
 * title view on the base class, and then prepares the action bar.
 */
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Widget;
using MvvmCross.Droid.Support.V7.AppCompat;
using CheeseBind;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common;
using SolnoLor.Common.ViewModels;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace SolnoLor.Client.Droid.Views
{
    [Activity(Name = "solnolor.client.droid.views.UnauthorizedHostView",
              LaunchMode = Android.Content.PM.LaunchMode.SingleTop,
              Theme = "@style/AppTheme.NoActionBar")]
    public class UnauthorizedHostActivity : BusyCapableView
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.unauthorizedhost_layout);
            // Binding runs after SetContentView, so the views to bind already exist.
            Cheeseknife.Bind(this);

            Toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            ToolbarTitle = FindViewById<TextView>(Resource.Id.toolbar_title);

            // Called only after Toolbar and ToolbarTitle have been assigned.
            PrepareActionBar();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }


        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }
    }
}
