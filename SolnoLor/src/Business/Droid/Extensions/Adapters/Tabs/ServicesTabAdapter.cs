/*
 * Fragment pager adapter for service tabs that passes its context, fragment manager and fragment
 * list unchanged to MvxCachingFragmentStatePagerAdapter.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Support.V4.App;
using MvvmCross.Droid.Support.V4;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Tabs
{
	public class ServicesTabAdapter : MvxCachingFragmentStatePagerAdapter
	{
        public ServicesTabAdapter(Context context, FragmentManager fragmentManager, IEnumerable<FragmentInfo> fragments)
                  : base(context, fragmentManager, fragments)
        { 
		}
	}
}
