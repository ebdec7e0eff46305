/*
 * Shows a survey screen bound to SurveyViewModel and keeps a progress bar and percentage label in
 * step with the view model's counts. SetProgressBar runs once when the view is created and again
 * whenever CanSubmit changes, reading the counts of visible question blocks and visible answers.
 */
using CheeseBind;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Client.Droid.Views.Base;
using SolnoLor.Common.ViewModels;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EntryBindingLib;
using Android.Support.V4.Content.PM;
using Android.Graphics;
using System.ComponentModel;
using Android.Support.V4.Content;

namespace SolnoLor.Client.Droid.Views.Survey
{
    [MvxFragment(typeof(RootViewModel), Resource.Id.content_frame, false, ViewModelType = typeof(SurveyViewModel), AddToBackStack = true, IsCacheableFragment = true)]
    [Register("solnolor.client.droid.views.survey.SurveyView")]
    public class SurveyView : BusyCapableMvxFragment<SurveyViewModel>
    {
        /// <summary>
        /// Filled by Cheeseknife.Bind in OnCreateView, which has to run before SetProgressBar uses
        /// them.
        /// </summary>
        [BindView(Resource.Id.progress_bar)]
        protected ProgressBar ProgressBar;
        [BindView(Resource.Id.text_view_progress_bar_percent)]
        protected TextView ProgressBarPercent;

        private int _countAnswers = 0;
        /// <summary>
        /// Starts at 1 and changes only to a nonzero block count, so the percentage division never
        /// divides by zero.
        /// </summary>
        private int _countVisibleQuestion = 1;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = this.BindingInflate(Resource.Layout.view_survey, null);
            Cheeseknife.Bind(this, view);
            SetProgressBar();
            return view;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Recalculation is tied to CanSubmit; other property changes leave the bar as it is.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case(nameof(SurveyViewModel.CanSubmit)):
                    SetProgressBar();
                    break;
            }
        }

        private void SetProgressBar()
        {
            if (ViewModel.CountVisibleQuestionBlocks!=0)
            {
                ProgressBar.Max = _countVisibleQuestion = ViewModel.CountVisibleQuestionBlocks;
            }
            ProgressBar.Progress = _countAnswers = ViewModel.CountVisibleAnswers;

            // Integer division rounds down: 3 answers of 4 blocks give 75, and 2 of 3 give 66.
            int percent = _countAnswers * 100 / _countVisibleQuestion;
            ProgressBarPercent.Text = percent + "%";

            // The label turns green only at exactly 100 percent and uses the accent colour below
            // that.
            ProgressBarPercent.SetTextColor(percent == 100 ? new Android.Graphics.Color(ContextCompat.GetColor(ParentActivity, Resource.Color.text_color_green)) : new Android.Graphics.Color(ContextCompat.GetColor(ParentActivity, Resource.Color.colorAccentAlphaProgressBar)));
        }
    }
}
