/*
 * Feeds the main navigation menu to a RecyclerView from a list of MenuViewModel items set through
 * SetItems. An item in the Profile section gets a header holder showing the user's avatar, name
 * and phone from RootViewModel; other items get a regular holder with title, icon and notification
 * badge. Regular holders follow their item's PropertyChanged so badge and selection changes redraw
 * without a rebind, and both holder kinds unhook their previous handlers before binding a new item
 * because the RecyclerView recycles them. Clicks run the bound item's own commands with the item
 * as argument.
 */
using System;
using System.Collections.Generic;
using SolnoLor.Common.ViewModels.Common;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using Android.Graphics;
using SolnoLor.Common.ViewModels;
using System.ComponentModel;
using SolnoLor.Common.Helpers;
using SolnoLor.Entities.Extensions;
using Com.Bumptech.Glide.Load.Engine;
using Com.Bumptech.Glide.Signature;
using Com.Bumptech.Glide;
using Com.Bumptech.Glide.Request.Animation;
using Com.Bumptech.Glide.Request.Target;
using Com.Bumptech.Glide.Load.Resource.Drawable;
using Android.Graphics.Drawables;
using Android.Net;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
    public class RootMenuRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type codes returned by GetItemViewType and switched on in OnCreateViewHolder.
        /// </summary>
        private const int itemViewTypeHeader = 0;
        private const int itemViewTypeRegular = 1;

        private RootViewModel _viewModel;
        /// <summary>
        /// Null until SetItems runs, and ItemCount reports 0 meanwhile.
        /// </summary>
        private List<MenuViewModel> _items;

        public RootMenuRecyclerAdapter(RootViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override int ItemCount
        {
            get
            {
                if (_items == null)
                    return 0;

                return _items.Count;
            }
        }

        // Method that is responsible for updating the data set of the RecyclerView
        public void SetItems(List<MenuViewModel> items)
        {
            // Only swaps the reference; the RecyclerView picks up the new list once the caller
            // raises a change notification on this adapter.
            _items = items;
        }


        // Used to determine if the view type of an item within the RecyclerView is a header or content item
        public override int GetItemViewType(int position)
        {
            // The view type follows the item's Section, so the header layout is chosen for
            // whichever item is the profile, not by position.
            return _items[position].Section == Common.ViewModels.Common.Section.Profile ? itemViewTypeHeader : itemViewTypeRegular;
        }


        // Used to create the ViewHolder, which identifies the layout for the data within the list
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflating with parent and attachToRoot false gives the row its layout parameters
            // from the RecyclerView without adding it there yet.
            LayoutInflater inflater = (LayoutInflater)Application.Context.GetSystemService(Context.LayoutInflaterService);

            if (viewType == itemViewTypeHeader)
                return new HeaderViewHolder(inflater.Inflate(Resource.Layout.text_title_item, parent, false));
            else
                return new RegularViewHolder(inflater.Inflate(Resource.Layout.menu_item, parent, false));
        }


        // Method for actually populating the data within the user interface elements.
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Any exception while binding is caught and dropped, leaving the holder as far as the
            // bind got.
            try
            {
                if (_items != null && holder != null)
                {
                    // The header is always bound with the first item; the last name goes into the
                    // firstName parameter and first plus middle name into fio, so with no PdDecor
                    // fio is a single space because string.Format writes nulls as empty. Regular
                    // holders are bound only at positions above 0.
                    if (holder is HeaderViewHolder)
                        ((HeaderViewHolder)holder).RebindViewHolder(_items[0], _viewModel?.PdDecor?.LastName,
                            string.Format("{0} {1}", _viewModel?.PdDecor?.FirstName, _viewModel?.PdDecor?.MiddleName),
                            _viewModel?.Phone,
                            _viewModel?.PdDecor);
                    else if (position > 0 && _items.Count >= 1)
                        ((RegularViewHolder)holder).RebindViewHolder(_items[position]);
                }
            }
            catch (Exception)
            {
            }
        }

        #region ViewHolders

        // A Simple ViewHolder that is the inflation of the the shared layout.
        private class HeaderViewHolder : RecyclerView.ViewHolder
        {
            RobotoTextView _headerFioLabel;
            RobotoTextView _headerContactLabel;
            RobotoTextView _headerFirstNameLabel;
            MenuViewModel _viewModel;
            ImageView _avatarImageView;
            RelativeLayout _nameUserLayout;
            /// <summary>
            /// Starts as the default avatar and is later replaced by the last drawable Glide
            /// delivered, so the next bind shows the previous photo while loading.
            /// </summary>
            Drawable placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.avatar);

            public HeaderViewHolder(View itemView) : base(itemView)
            {
                _headerFirstNameLabel = itemView.FindViewById<RobotoTextView>(Resource.Id.header_first_name);
                _headerFioLabel = itemView.FindViewById<RobotoTextView>(Resource.Id.header_fio);
                _headerContactLabel = itemView.FindViewById<RobotoTextView>(Resource.Id.header_contact_label);
                _nameUserLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.nameUserLayout);
                _avatarImageView = itemView.FindViewById<ImageView>(Resource.Id.avatarImageView);
                ItemView = itemView;
            }

            private void ItemClick(object sender, EventArgs e)
            {
                _viewModel?.ItemSelectedCommand.Execute(_viewModel);
            }

            public void RebindViewHolder(MenuViewModel item, string firstName, string fio, string phone, Common.ViewModels.Entities.DecoratedEntities.PersonalDataDecor pdDecor)
            {
                // With no avatar URL the placeholder reverts to the default avatar, dropping any
                // image kept from an earlier load.
                if (!Settings.AvatarUrl.HasValue())
                    placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.avatar);

                // The signature adds the current millisecond (0 to 999) to Glide's cache key, so
                // reloading the same URL usually misses the cache; the callback passed to the
                // target stores each drawable it receives as the next placeholder.
                Glide.With(_avatarImageView.Context)
                    .Load(Android.Net.Uri.Parse(Settings.AvatarUrl))
                    .Placeholder(placeholder)
                    .Signature(new StringSignature(DateTime.Now.Millisecond.ToString()))
                    .DontAnimate()
                    .Into(new GlideSavingPlaceholderTarget(_avatarImageView, draw => placeholder = draw));

                // Removing the handler before adding it keeps one click subscription on a recycled
                // holder, and ItemClick reads _viewModel so the tap targets the item bound last.
                if (_viewModel != null)
                    _nameUserLayout.Click -= ItemClick;

                _viewModel = item;

                _nameUserLayout.Click += ItemClick;

                _nameUserLayout.Selected = item.IsSelected;

                _headerFirstNameLabel.Text = firstName;
                _headerFioLabel.Text = fio;
                _headerContactLabel.Text = phone;
                _nameUserLayout.SetBackgroundResource(Resource.Color.profile_header_background);
            }
        }

        /// <summary>
        /// Holder for ordinary menu rows; it keeps the bound item and listens to its
        /// PropertyChanged until the next rebind.
        /// </summary>
        private class RegularViewHolder : RecyclerView.ViewHolder
        {
            public RobotoTextView SectionText { get; set; }
            public RobotoTextView BadgeText { get; set; }
            public ImageView MenuIcon { get; set; }
            public View DividerView { get; set; }
            public View MenuItemLayout { get; set; }
            public FrameLayout BadgeLayout { get; set; }
            MenuViewModel _viewModel;

            public RegularViewHolder(View itemView) : base(itemView)
            {
                SectionText = itemView.FindViewById<RobotoTextView>(Resource.Id.section_text);
                BadgeText = itemView.FindViewById<RobotoTextView>(Resource.Id.item_badge);
                DividerView = itemView.FindViewById<View>(Resource.Id.divider_view);
                MenuIcon = itemView.FindViewById<ImageView>(Resource.Id.imageView1);
                BadgeLayout = itemView.FindViewById<FrameLayout>(Resource.Id.badge_layout);
                MenuItemLayout = itemView.FindViewById<FrameLayout>(Resource.Id.layout_menu_item);
                ItemView = itemView;
            }

            /// <summary>
            /// Redraws only what the changed property affects: NotificationCount updates badge text
            /// and background, and IsSelected swaps icon, row background and text colour the same
            /// way RebindViewHolder does.
            /// </summary>
            private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (_viewModel != null)
                {
                    switch (e.PropertyName)
                    {
                        case nameof(MenuViewModel.NotificationCount):
                            BadgeText.Text = _viewModel.NotificationCount;
                            // Background resource 0 removes the background, so a blank count
                            // leaves no badge shape.
                            BadgeLayout.SetBackgroundResource(!string.IsNullOrWhiteSpace(_viewModel.NotificationCount) 
                                ? Resource.Drawable.badge_bg 
                                : 0);
                            break;
                        case nameof(MenuViewModel.IsSelected):
                            MenuIcon.SetImageResource(GetMenuDrawable(_viewModel.Section));
                            ItemView.SetBackgroundResource(_viewModel.IsSelected
                                ? Resource.Color.yioner_state_pressed
                                : Resource.Color.list_item_background_selector);
                            SectionText.SetTextColor(_viewModel.IsSelected
                                ? new Color(ContextCompat.GetColor(Application.Context, Resource.Color.text_white_color))
                                : new Color(ContextCompat.GetColor(Application.Context, Resource.Color.blue_text_color)));
                            break;
                    }
                }
                return;
            }

            /// <summary>
            /// Chooses by the bound item's IsSelected, not by an argument: unselected rows get the
            /// plain drawable, selected rows the _green one. Settings and File share an icon, as do
            /// Notification and Message; Subscriptions uses one drawable in both states, and
            /// unlisted sections return 0. _viewModel must be set before this is called.
            /// </summary>
            public int GetMenuDrawable(Common.ViewModels.Common.Section section)
            {
                if (!_viewModel.IsSelected)
                {
                    switch (section)
                    {
                        case Common.ViewModels.Common.Section.Services:
                            return Resource.Drawable.main_menu_serv;
                        case Common.ViewModels.Common.Section.Settings:
                        case Common.ViewModels.Common.Section.File:
                            return Resource.Drawable.main_menu_params;
                        case Common.ViewModels.Common.Section.Notification:
                        case Common.ViewModels.Common.Section.Message:
                            return Resource.Drawable.main_menu_messages;
                        case Common.ViewModels.Common.Section.Documents:
                            return Resource.Drawable.main_menu_attach;
                        case Common.ViewModels.Common.Section.Location:
                            return Resource.Drawable.main_menu_example;
                        case Common.ViewModels.Common.Section.Catalog:
                            return Resource.Drawable.main_menu_catalog;
                        case Common.ViewModels.Common.Section.News:
                            return Resource.Drawable.main_menu_ad;
                        case Common.ViewModels.Common.Section.AboutApp:
                            return Resource.Drawable.main_menu_info;
                        case Common.ViewModels.Common.Section.Subscriptions:
                            return Resource.Drawable.main_menu_reminders;
                        default:
                            return 0;
                    }
                }
                else
                {
                    switch (section)
                    {
                        case Common.ViewModels.Common.Section.Services:
                            return Resource.Drawable.main_menu_serv_green;
                        case Common.ViewModels.Common.Section.Settings:
                        case Common.ViewModels.Common.Section.File:
                            return Resource.Drawable.main_menu_params_green;
                        case Common.ViewModels.Common.Section.Notification:
                        case Common.ViewModels.Common.Section.Message:
                            return Resource.Drawable.main_menu_messages_green;
                        case Common.ViewModels.Common.Section.Documents:
                            return Resource.Drawable.main_menu_attach_green;
                        case Common.ViewModels.Common.Section.Location:
                            return Resource.Drawable.main_menu_example_green;
                        case Common.ViewModels.Common.Section.Catalog:
                            return Resource.Drawable.main_menu_catalog_green;
                        case Common.ViewModels.Common.Section.News:
                            return Resource.Drawable.main_menu_ad_green;
                        case Common.ViewModels.Common.Section.AboutApp:
                            return Resource.Drawable.main_menu_info_green;
                        case Common.ViewModels.Common.Section.Subscriptions:
                            return Resource.Drawable.main_menu_reminders;

                        default:
                            return 0;
                    }
                }
            }

            /// <summary>
            /// Badge taps and row taps run separate commands, each with the bound item.
            /// </summary>
            void BadgeClick(object sender, EventArgs e)
            {
                _viewModel.BadgeSelectedCommand.Execute(_viewModel);
            }

            void ItemClick(object sender, EventArgs e)
            {
                _viewModel.ItemSelectedCommand.Execute(_viewModel);
            }

            /// <summary>
            /// Moves every subscription from the previous item to the new one first, so changes or
            /// clicks on an item now shown elsewhere no longer reach this holder, then draws title,
            /// icon, badge and selection from the new item.
            /// </summary>
            public void RebindViewHolder(MenuViewModel item)
            {
                if (_viewModel != null)
                {
                    _viewModel.PropertyChanged -= ViewModelPropertyChanged;
                    MenuItemLayout.Click -= ItemClick;
                    BadgeText.Click -= BadgeClick;
                }

                _viewModel = item;

                _viewModel.PropertyChanged += ViewModelPropertyChanged;
                MenuItemLayout.Click += ItemClick;
                BadgeText.Click += BadgeClick;
                
                ItemView.Selected = item.IsSelected;
                SectionText.Text = item.Title;
                // The divider's visibility is tied to whether the row is the News section.
                Utils.SetBooleanVisibility(DividerView, item.Section == Common.ViewModels.Common.Section.News);
                MenuIcon.SetImageResource(GetMenuDrawable(item.Section));
                BadgeText.Text = item.NotificationCount;
                ItemView.SetBackgroundResource(item.IsSelected ? Resource.Color.yioner_state_pressed : Resource.Color.list_item_background_selector);
                BadgeLayout.SetBackgroundResource(!string.IsNullOrWhiteSpace(item.NotificationCount) ? Resource.Drawable.badge_bg : 0);
                SectionText.SetTextColor(_viewModel.IsSelected 
                    ? new Color(ContextCompat.GetColor(Application.Context, Resource.Color.text_white_color)) 
                    : new Color(ContextCompat.GetColor(Application.Context, Resource.Color.blue_text_color)));
                BadgeText.Clickable = true;
            }
        }
    }

    #endregion
}
