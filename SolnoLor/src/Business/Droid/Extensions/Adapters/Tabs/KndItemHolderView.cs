/*
 * Finds and keeps references to the text, image and warning views of one inflated inspection list
 * row. The lookups run once, in the constructor, when the row is created, and KndListViewAdapter
 * then fills these views on every bind. The warning header, text and container are shown or hidden
 * together by that adapter.
 */
using System;

using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

using MvvmCross.Binding.Droid.BindingContext;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Tabs
{
	public class KndItemHolderView : RecyclerView.ViewHolder
	{
        public TextView Date { get; }

        public TextView Type { get; }

        public TextView Title { get; }

        public TextView Detail { get; }

        public TextView Status { get; }

        public ImageView StatusMarker { get; }

        public TextView Comment { get; }

        public TextView WarningHeader { get; private set; }

        public TextView WarningText { get; private set; }

        /// <summary>
        /// Toggled as a whole to show or hide the deadline warning, so WarningHeader and
        /// WarningText need no visibility of their own.
        /// </summary>
        public View WarningContainer { get; private set; }

        public KndItemHolderView(View itemView) : base(itemView)
		{
            Date = itemView.FindViewById<TextView>(Resource.Id.tv_knditem_insp_date);
            Type = itemView.FindViewById<TextView>(Resource.Id.tv_knditem_type);
            Title = itemView.FindViewById<TextView>(Resource.Id.tv_knditem_title);
            Detail = itemView.FindViewById<TextView>(Resource.Id.tv_knditem_detail);
            Status = itemView.FindViewById<TextView>(Resource.Id.tv_knditem_status);
            StatusMarker = itemView.FindViewById<ImageView>(Resource.Id.iv_knditem_status_marker );
            Comment = itemView.FindViewById<TextView>(Resource.Id.tv_knditem_comment);
            WarningContainer = itemView.FindViewById<View>(Resource.Id.ll_warning_container);
            WarningHeader = itemView.FindViewById<TextView>(Resource.Id.tv_warning_title);
            WarningText = itemView.FindViewById<TextView>(Resource.Id.tv_warning_text);
        }
    }
}
