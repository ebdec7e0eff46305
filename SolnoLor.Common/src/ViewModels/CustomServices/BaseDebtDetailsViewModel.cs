/*
 * Shared base for debt detail screens. It exposes bindable commands that open the FAQ screen, open
 * a survey, toggle a description panel and run a bill action that each subclass defines. Each
 * command is built on first read and the same instance is returned afterwards. Subclasses supply
 * the FAQ category code and the survey identifier through abstract hooks, which this class reads
 * only when the matching command runs. Toggling the description raises change notifications for
 * both the flag and its label text.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Support;
using SolnoLor.Utilities;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public abstract class BaseDebtDetailsViewModel : BaseContactActionsViewModel
    {
        #region Fields

        private MvxCommand _goToFaqCommand;
        private MvxCommand _showOrHideDetailsCommand;
        private MvxCommand _quizCommand;
        private MvxCommand _billCommand;
        /// <summary>
        /// Starts false, so the label first shows the lower-cased "show" resource until the toggle
        /// command runs.
        /// </summary>
        private bool _isDescriptionVisible;

        #endregion

        #region Properties

        protected abstract string GetFaqCategoryCode();
        protected abstract string GetServiceBetaId();

        public bool IsDescriptionVisible
        {
            get { return _isDescriptionVisible; }
            set
            {
                _isDescriptionVisible = value;
                RaisePropertyChanged(() => IsDescriptionVisible);
                // ShowOrHideDetails is computed from the flag and has no setter, so without this
                // second notification a bound label would keep its old text.
                RaisePropertyChanged(() => ShowOrHideDetails);
            }
        }

        public string ShowOrHideDetails
        {
            get
            {
                return IsDescriptionVisible ? StringResources.Hide.ToLower() : StringResources.Show.ToLower();
            }
        }
        #endregion
        #region Commands

        public ICommand GoToFaqCommand
        {
            get
            {
                // Lazy creation keeps one command instance per view model, so bindings that read
                // the property repeatedly get the same object.
                _goToFaqCommand = _goToFaqCommand ?? new MvxCommand(DoGoToFaqCommand);
                return _goToFaqCommand;
            }
        }

        public ICommand QuizCommand
        {
            get
            {
                _quizCommand = _quizCommand ?? new MvxCommand(DoQuizCommand);
                return _quizCommand;
            }
        }

        public ICommand ShowOrHideDetailsCommand
        {
            get
            {
                _showOrHideDetailsCommand = _showOrHideDetailsCommand ?? new MvxCommand(DoShowOrHideDetailsCommand);
                return _showOrHideDetailsCommand;
            }
        }

        public ICommand BillCommand
        {
            get
            {
                _billCommand = _billCommand ?? new MvxCommand(DoBillCommand);
                return _billCommand;
            }
        }

        #endregion

        #region Command methods

        private void DoGoToFaqCommand()
        {
            // The FAQ-open event is reported with its referer set to the null marker before
            // navigation starts.
            ReportMetricaEvent(MetrikaEvents.Params.FaqScreenOpen, new MetricaParameter
            {
                Parameters =
                {
                    {MetrikaEvents.Params.Referer, MetrikaEvents.SupportFormsParams.Null}
                }
            });
            // The anonymous object's property name must match the parameter name the target view
            // model expects, or the category code is not delivered.
            ShowViewModel<SupportViewModel>(new { categoryCode = GetFaqCategoryCode() });
        }

        protected void DoShowOrHideDetailsCommand()
        {
            IsDescriptionVisible = !IsDescriptionVisible;
        }

        private void DoQuizCommand()
        {
            // A subclass whose GetServiceBetaId throws makes this command throw when invoked.
            ShowViewModel<SurveyViewModel>(new { betaId = GetServiceBetaId() });
        }

        protected abstract void DoBillCommand();

        #endregion
    }
}
