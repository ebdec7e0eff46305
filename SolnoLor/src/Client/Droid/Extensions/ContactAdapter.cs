using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Client.Droid.Views;
using SolnoLor.Client.Droid.Extensions;
using SolnoLor.Common.ViewModels;
using Android.Net;
using Uri = Android.Net.Uri;

namespace SolnoLor.Client.Droid.Extensions
{
	/// <summary>
	/// Adapter for expandable office cards. Each ContactItem pairs a Place with its own expanded
	/// flag, so the flag survives row recycling.
	/// </summary>
	public class ContactAdapter : BaseAdapter<ContactItem>
	{
		CatalogSubserviceContactsView _context;
		CatalogSubserviceContactsViewModel _viewModel;
        ViewGroup _container;

		List<ContactItem> _items = null;

        /// <summary>
        /// Places are read from the view model only here; later changes reach the list only through
        /// SetItems.
        /// </summary>
        public ContactAdapter(CatalogSubserviceContactsView context)
        {
            _context = context;
            _viewModel = _context.ViewModel;
            if (_viewModel.Details != null && _viewModel.Details.Places != null)
            {
                SetItems(_viewModel.Details.Places);
            }
        }
	    /// <summary>
	    /// Rebuilds the wrappers so every card starts collapsed, reusing the same list instance.
	    /// items must not be null, since Count is read without a check.
	    /// </summary>
	    public void SetItems(List<Place> items)
	    {
	        if (_items == null)
	        {
	            this._items = new List<ContactItem>();
	        }
	        _items.Clear();

	        for (int i = 0; i < items.Count; i++)
	        {
	            _items.Add(new ContactItem() {Place = items[i], IsVisible = false});
	        }

	        NotifyDataSetChanged();
	    }

	    public List<ContactItem> Items
	    {
	        get { return _items; }
	        private set
	        {
	            _items = value;
	            NotifyDataSetChanged();
	        }
	    }

	    public override long GetItemId(int position)
		{
			return position;
		}

		public override int Count
		{
			get
			{
                if (_items == null)
                    return 0;
				return _items.Count;
			}
		}

		public override ContactItem this[int index]
		{
			get
			{
                if (_items == null)
                    return null;
				return _items[index];
			}
		}

		/// <summary>
		/// A recycled row keeps the holder built for its first item. The holder is rebound below on
		/// every call.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{

            ViewHolder viewHolder;

		    var item = _items[position];

			if (convertView == null)
			{
				var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.catalog_subservice_item_contacts, null);
                viewHolder = new ViewHolder(_context, item, _viewModel, view, _container, this);
                convertView = viewHolder.View;
                convertView.Tag = viewHolder;
			}
			else
			{
                viewHolder = (ViewHolder)convertView.Tag;
			}

            // The header click toggles whichever item is stored here, so reassigning it on each
            // bind makes the tap act on the card now shown.
            viewHolder.Item = item;
            viewHolder.PlaceTitle.Text = item.Place.Title;

		    if (viewHolder.Item.IsVisible)
		    {
                viewHolder.ArrowImage.SetImageResource(Resource.Drawable.ic_arrow_black_up_d);
                viewHolder.SliderLayout.Visibility = ViewStates.Visible;
		    }
		    else
		    {
                viewHolder.ArrowImage.SetImageResource(Resource.Drawable.ic_arrow_gray_down_d);
                viewHolder.SliderLayout.Visibility = ViewStates.Gone;
            }

            // Details are filled only for expanded cards. A collapsed card keeps whatever it
            // showed before, hidden by the Gone slider.
            if (item.IsVisible)
            {
                
                if (!String.IsNullOrEmpty(item.Place.Schedule))
                {
                    Utils.SetBooleanVisibility(viewHolder.ScheduleLayout, true);
                    viewHolder.ScheduleTitle.SetText(Html.FromHtml(item.Place.Schedule), TextView.BufferType.Spannable);
                }
                else
                {
                    Utils.SetBooleanVisibility(viewHolder.ScheduleLayout, false);
                }

                if (item.Place.Address != null && !String.IsNullOrEmpty(item.Place.Address.AddressString))
                {
                    viewHolder.AddressText.Text = item.Place.Address.AddressString;
                    Utils.SetBooleanVisibility(viewHolder.AddressLayout, true);
                }
                else
                {
                    Utils.SetBooleanVisibility(viewHolder.AddressLayout, false);
                }

                if (item.Place.Contacts != null && !String.IsNullOrEmpty(item.Place.Contacts.Phone))
                {
                    viewHolder.PhoneText.Text = item.Place.Contacts.Phone;
                    Utils.SetBooleanVisibility(viewHolder.PhoneLayout, true);
                }
                else
                {
                    Utils.SetBooleanVisibility(viewHolder.PhoneLayout, false);
                }

                if (item.Place.Contacts != null && !String.IsNullOrEmpty(item.Place.Contacts.Fax))
                {
                    Utils.SetBooleanVisibility(viewHolder.FaxLayout, true);

                    // The fax field may hold several comma-separated numbers, and each gets its
                    // own tappable view. Clearing first stops a recycled row from piling up views
                    // from earlier binds.
                    var faxList = SplitStringListHelper.SplitStringList(item.Place.Contacts.Fax, ",");
                    viewHolder.FaxSelectorLayout.RemoveAllViewsInLayout();
                    foreach(var faxString in faxList)
                    {
                        var faxTextView = new TextView(_context.ParentActivity);
                        faxTextView.Text = faxString;
                        faxTextView.Click += (sender, e) =>
                        {
                            // Reads the view's text when tapped, so the number dialled is the one
                            // shown.
                            var intent = new Intent(Intent.ActionDial, Uri.Parse("tel:" + TelephonePreffixHelper.GetUpgradetPhone(faxTextView.Text)));
                            _context.StartActivity(intent);
                        };
                        viewHolder.FaxSelectorLayout.AddView(faxTextView);
                    }
                }
                else
                {
                    Utils.SetBooleanVisibility(viewHolder.FaxLayout, false);
                }

                if (item.Place.Contacts != null && !String.IsNullOrEmpty(item.Place.Contacts.Email))
                {
                    viewHolder.EmailText.Text = item.Place.Contacts.Email;
                    Utils.SetBooleanVisibility(viewHolder.EmailLayout, true);
                }
                else
                {
                    Utils.SetBooleanVisibility(viewHolder.EmailLayout, false);
                }
                
            }

            return viewHolder.View;
		}

		/// <summary>
		/// Click handlers are wired once per inflated view. They read label text at tap time, so
		/// they stay correct after rebinding.
		/// </summary>
		class ViewHolder : Java.Lang.Object
		{
            ContactAdapter _contactAdapter;
            CatalogSubserviceContactsView _context;
			CatalogSubserviceContactsViewModel _viewModel;

			public View View { get; set; }
			public ContactItem Item { get; set; }
		    public RelativeLayout HeaderLayout { get; set; }
            public TextView PlaceTitle { get; set; }
            public ImageView ArrowImage { get; set; }
		    public LinearLayout SliderLayout { get; set; }
		    public LinearLayout ScheduleLayout { get; set; }
		    public TextView ScheduleTitle { get; set; }
		    public LinearLayout AddressLayout { get; set; }
		    public TextView AddressText { get; set; }
		    public LinearLayout PhoneLayout { get; set; }
		    public TextView PhoneText { get; set; }
		    public LinearLayout FaxLayout { get; set; }
		    public LinearLayout FaxSelectorLayout { get; set; }
		    public LinearLayout EmailLayout { get; set; }
		    public TextView EmailText { get; set; }

            public ViewHolder(CatalogSubserviceContactsView context, ContactItem item, CatalogSubserviceContactsViewModel viewModel, View view, ViewGroup container, ContactAdapter contactAdapter)
			{
			    _contactAdapter = contactAdapter;
                Item = item;
				_viewModel = viewModel;
			    _context = context;
				View = view;

			    this.ArrowImage = view.FindViewById<ImageView>(Resource.Id.imgOpen);
			    this.HeaderLayout = view.FindViewById<RelativeLayout>(Resource.Id.header_layout);
                this.SliderLayout = view.FindViewById<LinearLayout>(Resource.Id.SliderLayout);
                this.PlaceTitle = view.FindViewById<TextView>(Resource.Id.tvHeader);
				this.ScheduleLayout = view.FindViewById<LinearLayout>(Resource.Id.schedule_layout);
				this.ScheduleTitle = view.FindViewById<TextView>(Resource.Id.schedule_title);
				this.AddressLayout = view.FindViewById<LinearLayout>(Resource.Id.oktmo_layout);
				this.AddressText = view.FindViewById<TextView>(Resource.Id.oktmo);
				this.PhoneLayout = view.FindViewById<LinearLayout>(Resource.Id.phone_layout);
				this.PhoneText = view.FindViewById<TextView>(Resource.Id.phone);
				this.FaxLayout = view.FindViewById<LinearLayout>(Resource.Id.fax_layout);
			    this.FaxSelectorLayout = view.FindViewById<LinearLayout>(Resource.Id.faxSelectorLayout);
				this.EmailLayout = view.FindViewById<LinearLayout>(Resource.Id.email_layout);
				this.EmailText = view.FindViewById<TextView>(Resource.Id.email);

                // This is the same view as PhoneText, so a tap dials whatever the adapter last put
                // there.
                var phone_label = view.FindViewById<TextView>(Resource.Id.phone);
                var email_label = view.FindViewById<TextView>(Resource.Id.email);
                var web_label = view.FindViewById<TextView>(Resource.Id.web);

				phone_label.Click += (object o, EventArgs args) => {
					var intent = new Intent(Intent.ActionDial, Uri.Parse("tel:" + TelephonePreffixHelper.GetUpgradetPhone(phone_label.Text)));
					_context.StartActivity(intent);

				};

				email_label.Click += (object o, EventArgs args) => {
					var intent = new Intent(Intent.ActionSendto, Uri.Parse("mailto:" + email_label.Text));
					_context.StartActivity(intent);
				};

				web_label.Click += (object o, EventArgs args) => {
					// The scheme is prepended, so the label must hold an address without one.
					var intent = new Intent(Intent.ActionView, Uri.Parse("http://" + web_label.Text));
					_context.StartActivity(intent);
				};

				this.HeaderLayout.Click += HeaderLayout_Click;
			}

		    /// <summary>
		    /// Flips the bound item and rebinds every row, which redraws the arrow and shows or
		    /// hides the slider.
		    /// </summary>
		    private void HeaderLayout_Click(object sender, EventArgs e)
		    {
                this.Item.IsVisible = !this.Item.IsVisible;
                _contactAdapter.NotifyDataSetChanged();
            }
        }
	}
}
