/*
 * Feeds the FAQ ViewPager from a list of template page fragments, one per question, added through
 * AddFragment. Count repeats that list LOOP_COUNT times so the pager seems endless. GetItem maps
 * any position back to a template with a modulo and returns a new SupportQuestionPageFragment
 * carrying a copy of that template's arguments and the same properties.
 */
using Android.Content;
using Android.OS;

using Android.Support.V4.App;

using SolnoLor.Common.ViewModels.Support;

using System.Collections.Generic;

namespace SolnoLor.Client.Droid.Views.Support
{
    internal class SupportQuestionsPageAdapter : FragmentStatePagerAdapter
    {
        public static int LOOP_COUNT = 1000;

        private readonly Context _context;

        public List<SupportQuestionPageFragment> Fragments { get; }

        public SupportQuestionsPageAdapter(Context context,
                                           FragmentManager fm,
                                           SupportQuestionDetailsViewModel viewModel)
            : base(fm)
        {
            Fragments = new List<SupportQuestionPageFragment>();
            _context = context;
        }

        public void AddFragment(Bundle bundle,
                                SupportQuestionDetailsViewModel viewModel)
        {
            // The view model, command and authorization flag are not in the bundle, so they are
            // set on the template directly.
            var fragmentToAdd = Fragment.Instantiate(_context,
                                                     Java.Lang.Class.FromType(typeof(SupportQuestionPageFragment)).Name,
                                                     bundle) as SupportQuestionPageFragment;
            if (fragmentToAdd != null)
            {
                fragmentToAdd.Arguments = bundle;
                fragmentToAdd.ViewModel = viewModel;
                fragmentToAdd.WriteToSupportCommand = viewModel.WriteToSupportCommand;
                fragmentToAdd.IsUnauhtorized = viewModel.IsUnauthorized;
                if (!Fragments.Contains(fragmentToAdd) && !fragmentToAdd.IsAdded)
                {
                    Fragments.Add(fragmentToAdd);
                }
            }
        }

        /// <summary>
        /// Used by the Xamarin runtime for Java-created instances. This constructor and the
        /// FragmentManager-only one leave Fragments null, which the null-conditionals below allow
        /// for.
        /// </summary>
        public SupportQuestionsPageAdapter(System.IntPtr javaReference,
                                           Android.Runtime.JniHandleOwnership transfer) : base(javaReference,
                                                                                               transfer)
        {
        }

        public SupportQuestionsPageAdapter(FragmentManager fm) : base(fm)
        {
        }

        /// <summary>
        /// With 4 questions Count is 4000; with no templates it is 1.
        /// </summary>
        public override int Count => Fragments?.Count > 0
                                         ? Fragments.Count * LOOP_COUNT
                                         : 1;

        public override Fragment GetItem(int position)
        {
            if (Fragments?.Count > 0)
            {
                position = position % (Fragments.Count);
                var page = Fragments[position];
                // With 5 templates, position 2503 maps to template 3. A new instance is returned
                // for each position instead of the template itself, with its own copy of the
                // Bundle.
                return new SupportQuestionPageFragment { Arguments = new Bundle(page.Arguments), ViewModel = page.ViewModel, WriteToSupportCommand = page.WriteToSupportCommand, IsUnauhtorized = page.IsUnauhtorized };
            }

            return null;
        }
    }
}
