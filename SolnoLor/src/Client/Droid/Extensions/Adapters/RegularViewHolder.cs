/*
 * One address row in the mail settings list. The Delete and Edit handlers are wired once in the
 * constructor and pass whatever Item holds at click time. Because of that, RebindViewHolder only
 * has to swap Item and the displayed text to retarget both buttons.
 */
using System.Windows.Input;

using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SolnoLor.Common.ViewModels.Entities.DecoratedEntities;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    internal class RegularViewHolder : RecyclerView.ViewHolder
    {
        public Button DeleteButton { get; set; }

        public Button EditButton { get; set; }

        public TextView Address { get; set; }

        /// <summary>
        /// Set by RebindViewHolder. Until the first rebind it is null, and that null is what the
        /// commands would receive.
        /// </summary>
        public DaDataAddressDecor Item { get; set; }

        public RegularViewHolder(View itemView, ICommand removeCommand, ICommand editCommand, MailSettingsAdapter adapter) : base(itemView)
        {
            CheeseBind.Cheeseknife.Bind(this, itemView);

            DeleteButton = itemView.FindViewById<Button>(Resource.Id.mailSettingsAddress_DeleteButton);

            EditButton = itemView.FindViewById<Button>(Resource.Id.mailSettingsAddress_EditButton);

            Address = itemView.FindViewById<TextView>(Resource.Id.mailSettingsAddress_AddressText);

            // The lambdas read the Item property when clicked, not when created, so a recycled
            // holder passes its current address.
            DeleteButton.Click += (sender, e) => { removeCommand.Execute(Item); };
            EditButton.Click += (sender, e) => { editCommand.Execute(Item); };
        }

        public void RebindViewHolder(DaDataAddressDecor address)
        {
            Item = address;

            // The full address string is preferred. When it is null or empty, the row falls back
            // to AddressStr.
            Address.Text = !string.IsNullOrEmpty(Item.AddressStringFull) ? Item.AddressStringFull : Item.AddressStr;
        }
    }
}
