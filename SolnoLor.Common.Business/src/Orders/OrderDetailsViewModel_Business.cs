/*
 * Adds a flag recording whether the order details screen was opened from the requests list, and
 * uses it to choose how going back works. With the flag set, the screen simply closes itself.
 * Otherwise it sends a back-navigation hint that lists the screens to return to.
 */
using System;
using System.Collections.Generic;
using SolnoLor.Common.Hints;
using SolnoLor.Common.Services;
using SolnoLor.Common.ViewModels.Orders;
using SolnoLor.ContentProviders;
using SolnoLor.ContentProviders.Face;
using SolnoLor.Common.ViewModels;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.Business.ViewModels.Catalog;
using SolnoLor.Common.Business.ViewModels.Kno.Agency;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.Business.ViewModels.Orders
{
    public class OrderDetailsViewModel_Business : OrderDetailsViewModel
    {
        /// <summary>
        /// Set only through the five-argument Init. It stays false when only the base Init is
        /// called, which means the hint-based back navigation is used.
        /// </summary>
        private bool _isFromRequests;

        public OrderDetailsViewModel_Business(IOrderContentProvider orderContentProvider,
            IFeedContentProvider feedContentProvider, IQuizContentProvider quizContentProvider, ICatalogContentProvider catalogContentProvider) 
            : base(orderContentProvider, feedContentProvider, quizContentProvider, catalogContentProvider)
        {

        }

        public void Init(long orderId, bool isFromService, string feedId, int listStatus, bool isFromRequests)
        {
            // The base Init runs first with the shared arguments, and only then is the extra flag
            // stored.
            base.Init(orderId, isFromService, feedId, listStatus);
            _isFromRequests = isFromRequests;
        }

        protected override void DoGoBackCommand()
        {
            // Coming from requests, closing this screen is enough, so no hint is built.
            if (_isFromRequests)
            {
                Close(this);
                return;
            }
               
            // Three base-layer screen types and three business-layer types are collected into one
            // list, which is carried by the BackNavigationHint.
            var viewModelTypes = new List<Type>
            {
                typeof(ServicesViewModel),
                typeof(OnlineServicesCatalogViewModel),
                typeof(global::SolnoLor.Common.ViewModels.Feed.FeedViewModel)
            };

            viewModelTypes.Add(typeof(OnlineServicesCatalogViewModel_Business));
            viewModelTypes.Add(typeof(ServicesTabListViewModel));
            viewModelTypes.Add(typeof(KnoAgencyDetailViewModel));
            ChangePresentation(new BackNavigationHint
            {
                ViewModelTypes = viewModelTypes
            });
        }

    }
}
