/*
 * Personal variant of the web bill payment view model. When asked to update informer dates, it
 * backdates the last check time of the Gibdd and Tax informers by two days from local time.
 */
using SolnoLor.ContentProviders.Face;
using SolnoLor.Entities.CustomServices;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Informers;
using System;
namespace SolnoLor.Common.ViewModels.Bill
{
    public class BillWebPaymentViewModel_Personal : BillWebPaymentViewModel
    {
        public BillWebPaymentViewModel_Personal(IPaymentContentProvider paymentContentProvider,
                                                IMvxJsonConverter jsonConverter,
                                                IMvxMessenger messenger)
        :base(paymentContentProvider, jsonConverter, messenger)
        { }
 
        protected override void UpdateInformersDate()
        {
            // The registered InformersContainer must be the personal subtype; otherwise the cast
            // throws InvalidCastException.
            var informers = (InformersContainer_Personal)Mvx.Resolve<InformersContainer>();

            informers.Gibdd.LastCheckTime = DateTime.Now.AddDays(-2);
            informers.Tax.LastCheckTime = DateTime.Now.AddDays(-2);
            informers.Tax.LastCheckTime = DateTime.Now.AddDays(-2);
        }
    }
}
