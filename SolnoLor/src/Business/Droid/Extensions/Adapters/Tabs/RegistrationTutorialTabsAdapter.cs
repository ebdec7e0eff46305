/*
 * Pages over the FragmentInfo list given to MvvmCross's caching state pager adapter, counting
 * pages from its Fragments. Exceptions from the base FinishUpdate are written to the console
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Droid.Support.V4;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Tabs
{
    public class RegistrationTutorialTabsAdapter : MvxCachingFragmentStatePagerAdapter
    {
        public RegistrationTutorialTabsAdapter(Context context, FragmentManager fm, List<FragmentInfo> fragments) : base(
            context, fm, fragments)
        {
        }

        public override int Count => Fragments.Count();

        public override void FinishUpdate(ViewGroup container)
        {
            try
            {
                base.FinishUpdate(container);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Left empty, so the pager's saved state is not restored and the pages are rebuilt from
        /// the fragment list.
        /// </summary>
        public override void RestoreState(IParcelable state, Java.Lang.ClassLoader loader)
        {
        }
    }
}
