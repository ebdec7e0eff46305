/*
 * Collects an email address and an agreement flag for one order status entry, validates the
 * address, and asks the order content provider to email that entry's result links to it. Init must
 * run first, because it stores the order id, the status history id and the '|'-separated links
 * that submit sends. The Email and IsAgreed setters also raise CanSubmit, so the submit control
 * follows both values. SubmitCommand validates visibly and shows a busy indicator around the
 * provider call, and on a passing response shows a sent alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.Validation;
using SolnoLor.Utilities;
using SolnoLor.Common.ViewModels.Validation;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.ViewModels.Orders
{
    public class OrderMailResultViewModel : BusyCapableViewModel
    {
        private readonly IOrderContentProvider _orderContentProvider;
        /// <summary>
        /// Starts true; in this class only DoSubmitCommand reassigns it, through IsValid, after a
        /// visible validation.
        /// </summary>
        private bool _isValid =  true;

        public OrderMailResultViewModel(IOrderContentProvider orderContentProvider)
        {
            _orderContentProvider = orderContentProvider;
        }

        private long _orderId;
		private long _statusHistoryId;
		private string[] _links;
		private string _email;

		/// <summary>
		/// Submit is enabled only for a non-empty address that passes a silent validation, and
		/// only once IsAgreed is set.
		/// </summary>
		public bool CanSubmit { get { return _isAgreed && !string.IsNullOrEmpty (_email) && Validate (false); } }
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        [IsRequired("", "Пожалуйста, введите e-mail адрес, чтобы мы могли отправить письмо.")]
        [Email("Адрес электронной почты", "неверный формат поля")]
        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);
                // CanSubmit is computed and has no setter, so it is raised by hand whenever one of
                // its inputs changes.
                RaisePropertyChanged (() => CanSubmit);
            }
        }

	    private bool _isAgreed;
        public bool IsAgreed
        {
            get { return _isAgreed; }
            set
            {
                _isAgreed = value;
                RaisePropertyChanged(() => IsAgreed);
                RaisePropertyChanged (() => CanSubmit);
            }
        }

        private MvxCommand _submitCommand;
        public ICommand SubmitCommand
        {
            get
            {
                _submitCommand = _submitCommand ?? new MvxCommand(DoSubmitCommand);
                return _submitCommand;
            }
        }

        private MvxCommand _agreeCommand;
        public ICommand AgreeCommand
        {
            get
            {
				// Toggles through the IsAgreed setter rather than the field, so CanSubmit is
				// re-raised too.
				_agreeCommand = _agreeCommand ?? new MvxCommand (() => {
					IsAgreed = !IsAgreed;
				});
                return _agreeCommand;
            }
        }

        private MvxCommand _showUserAgreementCommand;
        public ICommand ShowUserAgreementCommand
        {
            get
            {
                _showUserAgreementCommand = _showUserAgreementCommand ?? new MvxCommand(DoShowUserAgreementCommand);
                return _showUserAgreementCommand;
            }
        }

        public void Init(long orderId, long statusHistoryId, string links)
		{
			_orderId = orderId;
			_statusHistoryId = statusHistoryId;

			// Example: "a|b" becomes two links. A null or empty argument leaves _links null, and
			// that null is what EmailResults then receives.
			if (!string.IsNullOrEmpty (links)) {
				_links = links.Split ('|');
			} else
				_links = null;
		}

        protected override IErrorCollection GetValidationErrors(object subject)
        {
            IErrorCollection errors = base.GetValidationErrors(subject);
            // A collection with two or more errors is reduced to one holding just the first; zero
            // or one error passes through unchanged, so at most one message is shown.
            if (errors.Count > 1)
            {
                errors = new ErrorCollection(new List<IErrorInfo> { errors.FirstOrDefault() });
            }
            return errors;
        }

        private async void DoSubmitCommand()
        {
            try
            {
                // The result is stored through IsValid so the view is notified, then the field is
                // read below.
                IsValid = Validate();

                if (_isValid)
                {
                    ShowIndicator();
                    var result = await _orderContentProvider.EmailResults(_orderId, (int)_statusHistoryId, _links, _email);

                    // The success alert appears only when the response check returns true;
                    // DoSubmitCommand and a service-unavailable message are handed to the check.
                    if (CheckServiceResponse(result, DoSubmitCommand, CommonStrings.ServiceNotAvailable_OrderDetails))
                    {
                        ShowAlert(StringResources.MailResultSentSuccess);
                    }
                }
            }
            catch (Exception ex)
            {
                Mvx.Error("{0}\n{1}".F(ex.Message,ex.StackTrace));
            }
            finally
            {
                // Runs on every path, including when validation failed and ShowIndicator was never
                // called.
                HideIndicator();
            }
        }

        private void DoShowUserAgreementCommand()
        {
            ShowViewModel<HtmlDisplayViewModel>(new
            {
                htmlComment = StringResources.MailResultAgreementBody,
                title = StringResources.MailResultAgreement
            });
        }

        #region Strings

        public string UserAgreement
        {
            get { return "Согласен с <u>условиями пересылки</u> извещения"; }
        }

        public override string PageTitle
        {
            get { return StringResources.OrderDetails_SendProtectedFile; }
        }

        #endregion
    }
}
