/*
 * Builds the pages of a first-use tutorial for a view pager. Callers add one fragment per slide,
 * each with its own argument bundle and login command. The pager then reads the page count and the
 * pages from the in-memory list, in the order they were added.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Java.Lang;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.AppCompat;
using SolnoLor.Common.ViewModels;

namespace SolnoLor.Business.Droid.Views.About {
	class FirstUsageTutorialFragmentPagerAdapter : FragmentStatePagerAdapter {
		List<FirstUsageTutorialPageFragment> _fragments;
		Context _context;
        public List<FirstUsageTutorialPageFragment> Fragments { get { return _fragments; } }

        public FirstUsageTutorialFragmentPagerAdapter(Context context, FragmentManager fm) : base (fm) {
			_fragments = new List<FirstUsageTutorialPageFragment>();
			_context = context;
		}

		/// <summary>
		/// Pages appear in the order of the calls to this method. The bundle should carry
		/// "slide_draw_id" and "is_end", which the page reads when it builds its view.
		/// </summary>
		public void AddFragment(Bundle bundle, ICommand loginCommand) {
			FirstUsageTutorialPageFragment fragment = FirstUsageTutorialPageFragment.Instantiate(_context, Class.FromType (typeof (FirstUsageTutorialPageFragment)).Name) as FirstUsageTutorialPageFragment;
			fragment.Arguments = bundle;
            fragment.LoginCommand = loginCommand;
			_fragments.Add(fragment);
		}

		public override int Count {
			get { return _fragments.Count(); }
		}

		public override Android.Support.V4.App.Fragment GetItem (int position) {
			return _fragments[position];
		}
	}
}
