/*
 * Business override of the web bill payment view model. Its only change is to the informer date
 * update, which marks the traffic-police informer as last checked two days before now.
 */
using System;
using SolnoLor.Common.ViewModels.Informers;
using SolnoLor.Common.Business.ViewModels.Informers;
using SolnoLor.Common.ViewModels;
using SolnoLor.Entities.OnlineCatalog;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.Common.Helpers;
using SolnoLor.ContentProviders.Face;
using Newtonsoft.Json;
using SolnoLor.ContentProviders;
using SolnoLor.Entities.Services;
using SolnoLor.SAL;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Platform;
using SolnoLor.Common.Business.Messages;
using MvvmCross.Platform;

namespace SolnoLor.Common.Business.ViewModels.Bill
{
    public class BillWebPaymentViewModel_Business : BillWebPaymentViewModel
    {
		public BillWebPaymentViewModel_Business(IPaymentContentProvider paymentContentProvider, IMvxJsonConverter jsonConverter, IMvxMessenger messenger)
			: base(paymentContentProvider, jsonConverter, messenger)
        {
        }

		/// <summary>
		/// A run at noon today stores noon two days ago. The cast throws InvalidCastException if
		/// the registered container is not the business subclass.
		/// </summary>
		protected override void UpdateInformersDate()
		{
			((InformersContainer_Business)Mvx.Resolve<InformersContainer>()).Gibdd.LastCheckTime = DateTime.Now.AddDays(-2);
		}
    }
}
