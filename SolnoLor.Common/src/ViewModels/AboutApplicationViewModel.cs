/*
 * Shows the about screen: the assembly version and commands that open the license, privacy and
 * usage texts. Each command is created on its first read, stored in its field and then reused.
 * Each show method opens HtmlDisplayViewModel with a text and a header string resource, whose keys
 * must match that view model's Init parameter names.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Base;
using MvvmCross.Platform;

namespace SolnoLor.Common.ViewModels
{
    public class AboutApplicationViewModel : BusyCapableViewModel
    {
        private ICommand _showPrivacyTerms;
        private ICommand _showLicenseAgreement;
        private ICommand _showUsageTerms;
        private ICommand _showDebugIds;

        public override string PageTitle
        {
            get { return StringResources.AboutApp; }
        }

        public string GuVersion
        {
            // GetType returns the runtime type, so a subclass declared in another assembly reports
            // that assembly's version rather than this one's.
            get { return GetType().GetTypeInfo().Assembly.GetName().Version.ToString(); }
        }

        public ICommand ShowPrivacyTerms
        {
            get
            {
                // The ?? assignment keeps one command instance across reads, so every binding gets
                // the same object.
                return _showPrivacyTerms ??
                       (_showPrivacyTerms = new MvxCommand(DoShowPrivacyTerms));
            }
        }

        public ICommand ShowLicenseAgreement
        {
            get
            {
                return _showLicenseAgreement ??
                       (_showLicenseAgreement = new MvxCommand(DoShowLicenseAgreement));
            }
        }

        public ICommand ShowUsageTerms
        {
            get
            {
                return _showUsageTerms ??
                       (_showUsageTerms = new MvxCommand(DoShowUsageTerms));
            }
        }

        public ICommand ShowDebugIdsCommand
        {
            get
            {
                return _showDebugIds ??
                       (_showDebugIds = new MvxCommand(DoShowDebugIds));
            }
        }
    
        public virtual void DoShowLicenseAgreement()
        {
            // Only text and header are passed, so url and additionalText are left out of the
            // navigation.
            ShowViewModel<HtmlDisplayViewModel>(new { text = StringResources.LicenseAgreementBody, header = StringResources.LicenseAgreement });
        }

        public virtual void DoShowPrivacyTerms()
        {
            ShowViewModel<HtmlDisplayViewModel>(new { text = StringResources.PrivatePolicyBody, header = StringResources.ConfidentialityPolitic });
        }

        public virtual void DoShowUsageTerms()
        {
            ShowViewModel<HtmlDisplayViewModel>(new { text = StringResources.RegistrationUsageTerms, header = StringResources.UsageTerms2 });
        }

        private void DoShowDebugIds()
        {
        }
    }
}
