using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Bill;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.CustomServices;
using SolnoLor.Common.ViewModels.Feed;
using SolnoLor.Common.ViewModels.Payments;
using SolnoLor.Common.ViewModels.Profile;

namespace SolnoLor.Common
{
    /// <summary>
    /// Replaces the default locator so that a request for a general screen builds its
    /// personal-account version instead, with the same parameters and lifecycle.
    /// </summary>
    public class GuPersonalMvxViewModelLocator : MvxDefaultViewModelLocator
    {
        /// <summary>
        /// Keys are requested types, values the types actually built. A type missing here is built
        /// as requested, and a mapped type is replaced once only, so chained entries are not
        /// followed.
        /// </summary>
        public readonly Dictionary<Type, Type> ViewModelMapping = new Dictionary<Type, Type>
        {
            {typeof(RootViewModel), typeof(RootViewModel_Personal)},
            {typeof(ProfileViewModel), typeof(ProfileViewModel_Personal)},
            {typeof (OnlineServicesCatalogViewModel), typeof (OnlineServicesCatalogViewModel_Personal)},
            {typeof (BillWebPaymentViewModel), typeof(BillWebPaymentViewModel_Personal) },
            {typeof (FeedViewModel), typeof(FeedViewModel_Personal) },
            {typeof (DebtsViewModel), typeof(DebtsViewModel_Personal)},
            {typeof (PaymentsViewModel), typeof(PaymentsViewModel_Personal)},
            {typeof (PushOptionsViewModel), typeof(PushOptionsViewModel_Personal)}
        };

        public override IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState)
        {
            if (ViewModelMapping.ContainsKey(viewModelType))
            {
                viewModelType = ViewModelMapping[viewModelType];
            }

            IMvxViewModel viewModel;

            try
            {
                // Construction goes through the IoC container, so every constructor dependency of
                // the mapped type must be registered.
                viewModel = (IMvxViewModel)Mvx.IocConstruct(viewModelType);
            }
            catch (Exception e)
            {
                // The message names the substituted type, which may differ from the one requested.
                throw e.MvxWrap("Problem creating viewModel of type {0}", viewModelType.Name);
            }

            // Lifecycle runs only after construction succeeds, on the substituted view model.
            RunViewModelLifecycle(viewModel, parameterValues, savedState);

            return viewModel;
        }
    }
}
