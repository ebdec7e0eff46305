/*
 * Wraps a status row's title text view and status marker image, which the constructor looks up by
 * resource id. Each setter updates the views at once: ColorStyle recolors the title, TitleTextSize
 * sets the size in pixels, and Title hides the view when the text is null or empty.
 */
using System;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Content;
using Android.Runtime;
using Android.Util;
using CheeseBind;
using SolnoLor.Common.Business.ViewModels.Knd;
using Android.App;

namespace SolnoLor.Business.Droid.Extensions.Adapters.KND.ViewHolders
{
    public class KndDetailDataSectionStatusViewHolder : RecyclerView.ViewHolder
    {
        private DetailSection.ViewStyle _colorStyle;

        public DetailSection.ViewStyle ColorStyle {
            get {
                return _colorStyle;
            }
            set {
                _colorStyle = value;
                // The Dark style gives dark_gray text, and any other style gives gray60.
                TitleView.SetTextColor(Android.App.Application.Context.Resources.GetColor(ColorStyle == DetailSection.ViewStyle.Dark ? Resource.Color.dark_gray : Resource.Color.gray60));
            }
        }

        private TextView TitleView;
        public ImageView InspectionStatusMarker { get; private set; }

        public float TitleTextSize
        {
            get { return TitleView.TextSize; }
            // The size is set in pixels to match TextSize, which also reports pixels, so reading
            // the value and writing it back keeps the same size.
            set { TitleView.SetTextSize(ComplexUnitType.Px, value); }
        }

        public string Title
        {
            set
            {
                // Gone also removes the title's space, and the previous text stays in the view.
                if (String.IsNullOrEmpty(value))
                {
                    TitleView.Visibility = ViewStates.Gone;
                }
                else
                {
                    TitleView.Visibility = ViewStates.Visible;
                    TitleView.Text = value;
                }
            }
        }

        public KndDetailDataSectionStatusViewHolder (View itemView) : base(itemView)
		{
			TitleView = itemView.FindViewById<TextView> (Resource.Id.TitleView);
            InspectionStatusMarker = itemView.FindViewById<ImageView> (Resource.Id.statusMarker);
		}


	}
}
