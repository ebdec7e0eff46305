/*
 * Wraps the support-library drawer toggle so that other code can subscribe to drawer open, close,
 * slide and state-change callbacks as C# events instead of subclassing it. Each override first
 * runs the base handling, which keeps the toggle's own indicator in step, and then raises its
 * event with the toggle as sender.
 */
using Android.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace SolnoLor.Business.Droid.Helpers
{
    /// <summary>
    /// Drawer toggle that reports the drawer's open, close, slide and state changes as events.
    /// </summary>
    public class CustomActionBarDrawerToggle : ActionBarDrawerToggle
    {
        public event ActionBarDrawerChangedEventHandler DrawerOpened;
        public event ActionBarDrawerChangedEventHandler DrawerClosed;
        public event ActionBarDrawerChangedEventHandler DrawerSlide;
        public event ActionBarDrawerChangedEventHandler DrawerStateChanged;

        public CustomActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, toolbar, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public override void OnDrawerOpened(View drawerView)
        {
            base.OnDrawerOpened(drawerView);
            DrawerOpened?.Invoke(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
        }

        public override void OnDrawerClosed(View drawerView)
        {
            base.OnDrawerClosed(drawerView);
            DrawerClosed?.Invoke(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            base.OnDrawerSlide(drawerView, slideOffset);
            // Only the slide callback fills SlideOffset, and it is called repeatedly while the
            // drawer moves, so handlers of this event should stay cheap.
            DrawerSlide?.Invoke(this, new ActionBarDrawerEventArgs { DrawerView = drawerView, SlideOffset = slideOffset });
        }

        public override void OnDrawerStateChanged(int newState)
        {
            base.OnDrawerStateChanged(newState);
            // A state change carries no drawer view, so DrawerView stays at its default in these
            // args and NewState holds the raw DrawerLayout state integer.
            DrawerStateChanged?.Invoke(this, new ActionBarDrawerEventArgs { NewState = newState });
        }
    }
}
