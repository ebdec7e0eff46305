/*
 * Sets up a single-top activity with no default action bar. On creation it inflates its host
 * layout, binds views through Cheeseknife and prepares the custom toolbar. Resume and back presses
 * are passed straight to the base class.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Widget;
using CheeseBind;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common;
using SolnoLor.Business.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using SolnoLor.Utilities;

namespace SolnoLor.Business.Droid.Views {
    /// <summary>
    /// With SingleTop, launching this activity while it is already on top reuses that instance
    /// instead of stacking a new one.
    /// </summary>
    [Activity(Name = "solnolor.business.droid.views.UnauthorizedHostView", LaunchMode = Android.Content.PM.LaunchMode.SingleTop, Theme="@style/AppTheme.NoActionBar")]
    public class UnauthorizedHostActivity :BusyCapableView {
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_host_unauthorized);
            // Binding comes after SetContentView so the views it looks up already exist.
            Cheeseknife.Bind(this);
            // The toolbar and its title must be found before PrepareActionBar, which uses them.
            this.Toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            this.ToolbarTitle = FindViewById<TextView>(Resource.Id.tv_toolbar_title);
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
