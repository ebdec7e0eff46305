/*
 * Holds a RecyclerView row whose header expands or collapses a container of title and value lines.
 * Clicking the header toggles the container and its arrow icon; setting ExpandableInfo rebuilds
 * the lines but keeps the shown or hidden state.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{
	class KndExpandableRowHolderView : RecyclerView.ViewHolder
	{
		private List<Tuple<string, string>> _expandableInfo; 
		public TextView Title { get; private set; }
		public ImageView Image { get; private set; }
		public LinearLayout Container { get; private set; }
		public View ClickableArea { get; private set; }

		public List<Tuple<string, string>> ExpandableInfo
		{
			set
			{
				_expandableInfo = value;
				updateExpandableInfo();
			}
		}

		public KndExpandableRowHolderView(View itemView) : base (itemView)
		{
			Title = itemView.FindViewById<TextView>(Resource.Id.itemTextView);
			Image = itemView.FindViewById<ImageView>(Resource.Id.expandableIconImageView);
			ClickableArea = itemView.FindViewById<View>(Resource.Id.headerConstraintLayout);
			Container = itemView.FindViewById<LinearLayout>(Resource.Id.containerLinearLayout);
			// The handler is subscribed only here, so a recycled holder keeps a single handler;
			// the arrow then matches the container's initial visibility.
			ClickableArea.Click += Container_Click;
			SetArrowImage();
		}

		private void Container_Click(object sender, EventArgs e)
		{
			Container.Visibility = Container.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;
			SetArrowImage();

		}

		private void SetArrowImage()
		{
			Image.SetImageDrawable(Android.App.Application.Context.GetDrawable(
				Container.Visibility == ViewStates.Visible
					? Resource.Drawable.services_order_kind_arrow_up_icon
					: Resource.Drawable.services_order_kind_arrow_down_icon));
		}

		private void updateExpandableInfo()
		{
			// Clearing first keeps lines from an earlier binding out of a recycled holder; a null
			// list throws in the foreach below.
			Container.RemoveAllViews();

			foreach (var item in _expandableInfo)
			{
				// Inflating with the container as parent but attachToRoot false gives the line its
				// layout params, and AddView then attaches it.
				var view = LayoutInflater.From(Container.Context)
									.Inflate(Resource.Layout.kud_title_value_item, Container, false);

				var title = view.FindViewById<TextView>(Resource.Id.itemTextView);
				var value = view.FindViewById<TextView>(Resource.Id.valueTextView);

				title.Text = item.Item1;
				value.Text = item.Item2;
				Container.AddView(view);
			}
		}

	}
}
