/*
 * Binds a KnoTwoButtonsRowItem to a left and a right button, styling each from its ButtonRow. The
 * click handlers are attached once in the constructor and read the leftButtonRow and
 * rightButtonRow fields at click time, so Bind only swaps those fields to retarget them. Bind does
 * not call base and never sets OnAction, so the row click wired by the base constructor does
 * nothing.
 */
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Common.Business.ViewModels.Kno.Requirements;

namespace SolnoLor.Business.Droid.Extensions.Adapters.Kno
{
    class KnoTwoButtonsRowItemViewHolder : BaseKnoHolderView
    {
        private Button leftButton;
        private Button rightButton;
        private ButtonRow leftButtonRow;
        private ButtonRow rightButtonRow;

        public KnoTwoButtonsRowItemViewHolder(View itemView, bool noBind = false) : base(itemView, noBind) 
        {
            leftButton = itemView.FindViewById<Button>(Resource.Id.leftButton);
            rightButton = itemView.FindViewById<Button>(Resource.Id.rightButton);
            // The ?. means a tap before the first Bind is ignored instead of throwing.
            leftButton.Click += (sender, args) => leftButtonRow?.OnOnSelectItemHandler();
            rightButton.Click += (sender, args) => rightButtonRow?.OnOnSelectItemHandler();
        }

        public override void Bind(KnoRowItem row, RecyclerView.Adapter adapter)
        {
            var twoButtonItem = (KnoTwoButtonsRowItem) row.RowItem;
            leftButtonRow = twoButtonItem.LeftButton;
            rightButtonRow = twoButtonItem.RightButton;
            BindButton(leftButton, twoButtonItem.LeftButton);
            BindButton(rightButton, twoButtonItem.RightButton);
        }

        private void BindButton(Button buttonView, ButtonRow buttonRow)
        {
            // Only ButtonStyle.Blue gets the blue selector; every other style gets the grey one.
            buttonView.Background = ContextCompat.GetDrawable(buttonView.Context,
                buttonRow.Style == ButtonStyle.Blue
                    ? Resource.Drawable.url_blue_button_background_selector
                    : Resource.Drawable.url_grey_button_background_selector);
            // A disabled button also gets the white_transparent text color, so its text shows the
            // disabled state.
            buttonView.Enabled = buttonRow.ButtonEnabled;
            buttonView.SetTextColor(buttonRow.ButtonEnabled
                ? new Color(ContextCompat.GetColor(buttonView.Context, Resource.Color.white))
                : new Color(ContextCompat.GetColor(buttonView.Context, Resource.Color.white_transparent)));
            buttonView.Text = buttonRow.Title;
        }
    }
}
