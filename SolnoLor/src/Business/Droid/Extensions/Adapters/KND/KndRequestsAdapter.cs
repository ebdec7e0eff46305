/*
 * Shows one list of request information, built by the caller as a list of typed items. Main
 * headers, request headers, document lines, status lines with an icon and a details link each get
 * their own layout. Each item subclass fixes its ViewType in its constructor; GetItemViewType
 * returns that value, OnCreateViewHolder inflates the matching holder, and OnBindViewHolder casts
 * the holder and item back to the pair that type implies. A details link carries its order id in
 * the view tag, and clicking it passes that id to the callback given to the constructor.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using System;
using Android.Graphics;
using SolnoLor.Business.Droid.Helpers;
using SolnoLor.Business.Droid;
using Uri = Android.Net.Uri;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND
{
    public class KndRequestsAdapter : RecyclerView.Adapter
    {
		/// <summary>
		/// Receives the order id of a clicked details link; the adapter only forwards it.
		/// </summary>
		private readonly Action<string> _clickOnDetailsLink;

        private readonly List<RequestsAdapterItem> _items = new List<RequestsAdapterItem>();

        public KndRequestsAdapter(List<RequestsAdapterItem> list, Action<string> clickOnDetailsLink)
        {
            // The adapter keeps the caller's list object itself, so the field initializer's empty
            // list is discarded. Later changes the caller makes to that list change what ItemCount
            // reports.
            _items = list;
			_clickOnDetailsLink = clickOnDetailsLink;
        }

        public override int ItemCount => _items.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items[position];

            // Each branch casts with as, so the holder must be the type OnCreateViewHolder creates
            // for the same ViewType. The pairing holds because both methods read ViewType from the
            // same item.
            switch (item.ViewType)
            {
                // Header, request header and document rows share one holder class. They differ
                // only in the layout inflated for them and in which text property is shown.
                case RequestsAdapterItemType.HEADER:
                    (holder as KndRequestTextHolderView).Title.Text = (item as RequestsAdapterItemHead).Title;
                    break;
                case RequestsAdapterItemType.REQUEST_HEADER:
                    (holder as KndRequestTextHolderView).Title.Text = (item as RequestsAdapterItemRequestHead).Title;
                    break;
                case RequestsAdapterItemType.DOCUMENT:
                    (holder as KndRequestTextHolderView).Title.Text = (item as RequestsAdapterItemRequestDocument).Text;
                    break;
                case RequestsAdapterItemType.STATUS:
                    var requestHolder = (holder as KndRequestStatusHolderView);
                    requestHolder.Title.Text = (item as RequestsAdapterItemRequestStatus).Text;
                    // IconDrawable is a drawable resource id and is applied to the image view as
                    // is.
                    requestHolder.Icon.SetImageResource((item as RequestsAdapterItemRequestStatus).IconDrawable);
                    break;
                case RequestsAdapterItemType.DETAILS_LINK:
                // Any unlisted view type falls through to the details-link branch, matching the
                // default in OnCreateViewHolder.
                default:
                    var itemHolder = (holder as KndRequestDetailsLinkHolderView);
                    itemHolder.Link.Tag = (item as RequestsAdapterItemRequestLinkDetails).OrderId;
                    // Removing the handler first keeps a single ClickOnLink subscription on a
                    // recycled link view. The tag is refreshed on every bind, so the click reports
                    // the current order id.
                    itemHolder.Link.Click -= ClickOnLink;
                    itemHolder.Link.Click += ClickOnLink;
                    break;
            }
        }

	    private void ClickOnLink (object sender, EventArgs args)
	    {
		    // The tag set during binding is the OrderId string, so ToString yields that id.
		    var orderId = ((View) sender).Tag.ToString();
			_clickOnDetailsLink.Invoke(orderId);
	    }

	    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case (int)RequestsAdapterItemType.HEADER:
                    return new KndRequestTextHolderView(LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.KndRequestHeadHolderView, parent, false));
                case (int)RequestsAdapterItemType.REQUEST_HEADER:
                    return new KndRequestTextHolderView(LayoutInflater.From(parent.Context)
						.Inflate(Resource.Layout.KndRequestsHeadHolderView, parent, false));
                case (int)RequestsAdapterItemType.DOCUMENT:
                    return new KndRequestTextHolderView(LayoutInflater.From(parent.Context)
						.Inflate(Resource.Layout.KndRequestDocumentHolderView, parent, false));
                case (int)RequestsAdapterItemType.STATUS:
                    return new KndRequestStatusHolderView(LayoutInflater.From(parent.Context)
						.Inflate(Resource.Layout.KndRequestStatusHolderView, parent, false));
                case (int)RequestsAdapterItemType.DETAILS_LINK:
                default:
                    return new KndRequestDetailsLinkHolderView(LayoutInflater.From(parent.Context)
						.Inflate(Resource.Layout.KndRequestDetailsLinkHolderView, parent, false));
            }
        }

        public override int GetItemViewType(int position)
        {
            return (int)_items[position].ViewType;
        }

        public abstract class RequestsAdapterItem
        {
            /// <summary>
            /// Set only by the subclasses' constructors, so an item's row type is fixed when it is
            /// created.
            /// </summary>
            public RequestsAdapterItemType ViewType { get; protected set;}
        }

        public enum RequestsAdapterItemType
        {
            /// <summary>
            /// Numbering starts at 1. The values are cast to int for GetItemViewType and matched
            /// against the view type in OnCreateViewHolder, so each must stay distinct.
            /// </summary>
            HEADER = 1,
            REQUEST_HEADER,
            STATUS,
            DOCUMENT,
			DETAILS_LINK
		}

        public class RequestsAdapterItemHead: RequestsAdapterItem
        {
            public string Title { set; get; }

            public RequestsAdapterItemHead()
            {
                ViewType = RequestsAdapterItemType.HEADER;
            }
        }

        public class RequestsAdapterItemRequestHead: RequestsAdapterItem
        {
            public string Title { set; get; }

            public RequestsAdapterItemRequestHead()
            {
                ViewType = RequestsAdapterItemType.REQUEST_HEADER;
            }
        }

        public class RequestsAdapterItemRequestStatus: RequestsAdapterItem
        {
            public string Text { set; get; }
            /// <summary>
            /// A drawable resource id passed to SetImageResource when the row is bound.
            /// </summary>
            public int IconDrawable { set; get; }

            public RequestsAdapterItemRequestStatus()
            {
                ViewType = RequestsAdapterItemType.STATUS;
            }
        }

        public class RequestsAdapterItemRequestDocument: RequestsAdapterItem
        {
            public string Text { set; get; }

            public RequestsAdapterItemRequestDocument()
            {
                ViewType = RequestsAdapterItemType.DOCUMENT;
            }
        }

        public class RequestsAdapterItemRequestLinkDetails : RequestsAdapterItem
        {
            public string OrderId { set; get; }

            public RequestsAdapterItemRequestLinkDetails()
            {
                ViewType = RequestsAdapterItemType.DETAILS_LINK;
            }
        }

        public class KndRequestTextHolderView : RecyclerView.ViewHolder
        {
            public TextView Title { get; }

            public KndRequestTextHolderView(View itemView) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.Title);
            }
        }

        public class KndRequestStatusHolderView: RecyclerView.ViewHolder
        {
            public TextView Title { get; }
            public ImageView Icon { get; }

            public KndRequestStatusHolderView(View itemView) : base(itemView)
            {
                Title = itemView.FindViewById<TextView>(Resource.Id.Title);
                Icon = itemView.FindViewById<ImageView>(Resource.Id.Icon);
            }
        }

        public class KndRequestDetailsLinkHolderView : RecyclerView.ViewHolder
        {
            public TextView Link { get; }

            public KndRequestDetailsLinkHolderView(View itemView) : base(itemView)
            {
                // The whole item view is cast and used as the link, so the inflated layout's root
                // must itself be a TextView.
                Link = (TextView) itemView;
            }
        }
    }
}
