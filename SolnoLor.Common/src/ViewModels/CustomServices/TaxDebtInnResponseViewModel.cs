/*
 * Shows the outcome of an INN lookup: either the number found or a not-found state, together with
 * a one-line summary of the person the search used. Init receives the lookup data as navigation
 * parameters, sets Inn and NotFound from the result code, stores the personal fields and raises
 * UserInfo, which is computed from them. Going back passes the presenter a hint naming the
 * services screens instead of closing this view plainly.
 */
using System.Collections.Generic;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.Hints;
using SolnoLor.Entities.Extensions;
using System.Globalization;
using System;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.ViewModels.CustomServices
{
    public class TaxDebtInnResponseViewModel : BusyCapableViewModel
    {
        private string _inn;
        private bool _notFound;
        private string _lastName, _firstName, _patronymic, _passportSeriesNumber;
        private DateTime _birthDate;

        public string Inn
        {
            get { return _inn; }
            set
            {
                _inn = value;
                RaisePropertyChanged(() => Inn);
            }
        }

        public bool NotFound
        {
            get { return _notFound; }
            set
            {
                _notFound = value;
                RaisePropertyChanged(() => NotFound);
            }
        }

        public string UserInfo
        {
            get
            {
                // The arguments supply the last name, upper-cased initials, the birth date with
                // the month name in Russian culture, the passport value, and a found or not-found
                // suffix chosen by NotFound.
                return
                    "{0} {1}.{2}., {3} {4}, {5} {6} {7}.".F(_lastName, _firstName.HasValue() ? _firstName.ToUpper()[0].ToString() : string.Empty, _patronymic.HasValue() ? _patronymic.ToUpper()[0].ToString() : string.Empty, _birthDate.ToString("dd MMMM yyyy", new CultureInfo("ru-RU")), StringResources.BirthYearShort,
                        StringResources.Passport.ToLower(),
                        _passportSeriesNumber,
                        (NotFound ? StringResources.InnNotFound : StringResources.InnFound));
            }
        }

        public void Init(string inn, string resultCode, string lastName, string firstName, string patronymic, DateTime birthDate, string passportSeriesNumber)
        {
            // Only the code 1 counts as found; any other value, including null, clears Inn and
            // sets NotFound.
            if (resultCode == "1")
            {
                Inn = inn;
                NotFound = false;
            }
            else
            {
                Inn = string.Empty;
                NotFound = true;
            }
            _lastName = lastName;
            _firstName = firstName;
            _patronymic = patronymic;
            _birthDate = birthDate;
            _passportSeriesNumber = passportSeriesNumber;
            // UserInfo depends on plain fields that raise nothing, so it is refreshed here once
            // all of them are set.
            RaisePropertyChanged(() => UserInfo);
        }

        public override string PageTitle
        {
            get { return StringResources.YourInn; }
        }

        protected override void DoGoBackCommand()
        {
            // The hint lists the services screen types for the presenter to handle, rather than
            // simply closing this view.
            ChangePresentation(new BackNavigationHint
            {
                ViewModelTypes = new List<Type>
                {
                    typeof(ServicesViewModel),
                    typeof(SolnoLor.Common.ViewModels.Catalog.OnlineServicesCatalogViewModel)
                }
            });
        }
    }
}
