/*
 * Binds a TextRow to one TextView, setting its title, color, alignment, font and size after
 * base.Bind has wired the row tap to the row's select handler. Bold rows load Roboto-Medium from
 * the app assets, and other rows use the system sans-serif. Each of the three TextSize values maps
 * to its own dimension resource.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Plugins.Color.Droid;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;
using SolnoLor.Business.Droid.Helpers;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
    class KnoTextRowViewHolder : BaseKnoHolderView
    {
        private readonly TextView _titleTv;

        public KnoTextRowViewHolder(View itemView) : base(itemView)
        {
            _titleTv = itemView.FindViewById<TextView>(Resource.Id.title);
        }

        public override void Bind(KnoRowItem item, RecyclerView.Adapter adapter)
        {
            base.Bind(item, adapter);
            var row = (TextRow)item.RowItem;
            _titleTv.Text = row.Title;
            Utils.SetMvxTextColor(_titleTv, row.TitleColor);
            // GetGravity throws for any alignment other than Left, Right or Center, so such a row
            // fails to bind.
            _titleTv.Gravity = GetGravity(row.TextAligment);

            // The weight comes from the font file itself. The style passed to SetTypeface is
            // Normal in both cases.
            var font = row.IsBoldTextStyle ? Typeface.CreateFromAsset(_titleTv.Context.Assets, "fonts/Roboto-Medium.ttf") : Typeface.SansSerif;
            _titleTv.SetTypeface(font, TypefaceStyle.Normal);
            // GetDimension returns pixels; dividing by the scaled density turns them back into a number
            // passed as sp, e.g. 28 px at scaled density 2 gives 14.
            float density = _titleTv.Resources.DisplayMetrics.ScaledDensity;
            // A TextSize value not listed here leaves the size from the layout or from an earlier
            // bind of this recycled view.
            switch (row.TextSize)
            {
                case TextSize.Large:
                    _titleTv.SetTextSize(ComplexUnitType.Sp, _titleTv.Resources.GetDimension(Resource.Dimension.tv_lg_14_sp) / density);
                    break;
                case TextSize.Normal:
                    _titleTv.SetTextSize(ComplexUnitType.Sp, _titleTv.Resources.GetDimension(Resource.Dimension.tv_med_12_sp) / density);
                    break;
                case TextSize.Small:
                    _titleTv.SetTextSize(ComplexUnitType.Sp, _titleTv.Resources.GetDimension(Resource.Dimension.tv_sm_10_sp) / density);
                    break;
            }
        }
    }
}
