/*
 * Footer row of the mail settings list: its button runs the view model's AddAddressCommand, and
 * RebindViewHolder hides that button with Gone while the view model's banner is visible.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.ViewModels.Geps;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    internal class FooterViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        public Button AddButton { get; set; }

        public ImageView AddAddressImage { get; set; }

        public TextView AddAddressText { get; set; }

        private readonly MailSettingsViewModel _viewModel;
        private MailSettingsAdapter _adapter;

        public FooterViewHolder(View itemView, MailSettingsViewModel viewModel, MailSettingsAdapter adapter) : base(itemView)
        {
            _viewModel = viewModel;
            _adapter = adapter;

            CheeseBind.Cheeseknife.Bind(this, itemView);

            // The button is looked up explicitly after the Cheeseknife bind and gets this holder
            // as its click listener.
            AddButton = itemView.FindViewById<Button>(Resource.Id.layoutAddMailSettButton);
            AddButton.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            // With no view model, the click does nothing.
            if (_viewModel != null)
            {
                _viewModel.AddAddressCommand.Execute(null);
            }
        }

        public void RebindViewHolder()
        {
            AddButton.Visibility = _viewModel.IsBannerVisible ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
