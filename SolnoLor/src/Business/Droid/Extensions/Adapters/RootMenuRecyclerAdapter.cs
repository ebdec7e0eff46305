/*
 * Builds the root navigation menu for a RecyclerView: a profile header row followed by regular
 * section rows, each bound to a menu item view model. The adapter keeps the list passed to
 * SetItems and gives the header layout to items whose Section is Profiles. Any header holder is
 * bound from the first item, and a regular holder is bound from its own position when that
 * position is above 0. On every rebind, each view holder drops the PropertyChanged and click
 * subscriptions of the view model it last showed and subscribes to the new one, so a recycled row
 * reacts only to its current item. Tapping an active item runs its ItemSelectedCommand, and
 * regular rows also forward badge taps to BadgeSelectedCommand.
 */
namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Android.App;
    using Android.Content;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Net;
    using Android.Support.V4.Content;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using Com.Bumptech.Glide;
    using Common;
    using Common.Business.ViewModels;
    using Common.Business.ViewModels.Common;
    using Common.Helpers;
    using Common.ViewModels;
    using Common.ViewModels.Common;
    using SolnoLor.Entities.Extensions;
    using SolnoLor.Utilities;
    using Signature = Com.Bumptech.Glide.Signature.StringSignature;

    public class RootMenuRecyclerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type codes returned by GetItemViewType and matched again in OnCreateViewHolder.
        /// </summary>
        private const int ItemViewTypeHeader = 0;
        private const int ItemViewTypeRegular = 1;

        /// <summary>
        /// Title colors for selected and unselected rows; they are resolved once from resources
        /// through the application context and handed to every regular holder.
        /// </summary>
        private readonly Color _activeMenuColor;
        private readonly Color _inactiveMenuColor;

        /// <summary>
        /// Icon tint list shared by all regular holders; each holder applies it to its icon, and
        /// switching the icon's Enabled state lets the list pick the tint.
        /// </summary>
        private readonly ColorStateList _iconStateList;
        /// <summary>
        /// Root view model that supplies the names and organisation shown in the header row.
        /// </summary>
        private readonly RootViewModel_Business _viewModel;

        /// <summary>
        /// Stays null until SetItems is called, and ItemCount reports 0 while it is null.
        /// </summary>
        private List<MenuItemViewModel_Business> _items;

        public RootMenuRecyclerAdapter(RootViewModel_Business viewModel)
        {
            _activeMenuColor = new Color(ContextCompat.GetColor(Application.Context, Resource.Color.button_background));
            _inactiveMenuColor = new Color(ContextCompat.GetColor(Application.Context, Resource.Color.colorDarkGrey));
            _iconStateList = ContextCompat.GetColorStateList(Application.Context, Resource.Color.menu_item_tint_list);
            _viewModel = viewModel;
        }

        public override int ItemCount => _items?.Count ?? 0;

        /// <summary>
        /// A null argument becomes an empty list; this method raises no change notification, so the
        /// caller has to notify the RecyclerView.
        /// </summary>
        public void SetItems(List<MenuItemViewModel_Business> items)
        {
            _items = items ?? new List<MenuItemViewModel_Business>();
        }

        /// <summary>
        /// Only Profiles items get the header layout; every other section is a regular row.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (_items[position].Section == Section.Profiles)
            {
                return ItemViewTypeHeader;
            }

            return ItemViewTypeRegular;
        }

        /// <summary>
        /// Inflates through the application context's LayoutInflater with attachToRoot false,
        /// because the RecyclerView attaches the view itself.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = (LayoutInflater)Application.Context.GetSystemService(Context.LayoutInflaterService);
            if (viewType == ItemViewTypeHeader)
            {
                return new HeaderViewHolder(inflater.Inflate(Resource.Layout.MainMenu_HeaderItem, parent, false));
            }

            return new RegularViewHolder(inflater.Inflate(Resource.Layout.MainMenu_RegularItem, parent, false), _activeMenuColor, _inactiveMenuColor, _iconStateList);
        }

        /// <summary>
        /// A header holder always shows the first item, together with the first and last name from
        /// the root view model's PdDecor and its organisation name; a regular holder at position 0
        /// is left unbound. Any exception thrown while binding is caught and dropped, so the row
        /// may be left partly updated while the list carries on.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                if (_items != null && holder != null)
                {
                    if (holder is HeaderViewHolder)
                    {
                        (holder as HeaderViewHolder)
                            .RebindViewHolder(_items[0], _viewModel?.PdDecor?.FirstName, _viewModel?.PdDecor?.LastName, _viewModel?.OrganisationName);
                    }
                    else if (position > 0 && _items.Count >= 1)
                    {
                        (holder as RegularViewHolder).RebindViewHolder(_items[position]);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Profile header row: an avatar loaded with Glide, one name line and an organisation line.
        /// </summary>
        private class HeaderViewHolder : RecyclerView.ViewHolder
        {
            private readonly RobotoTextView _headerLastNameLabel;
            private readonly RobotoTextView _headerOrganisationNameLabel;
            private readonly RobotoTextView _headerFirstNameLabel;
            private ImageView _avatarImageView;
            private MenuItemViewModel_Business _viewModel;
            /// <summary>
            /// Placeholder for the avatar load. It starts as the default avatar and is replaced by
            /// each drawable the Glide target hands back, so the next load shows the last avatar
            /// rather than the default while loading.
            /// </summary>
            private Drawable placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.rf_avatar_40);

            public HeaderViewHolder(View itemView)
                : base(itemView)
            {
                _headerFirstNameLabel = itemView.FindViewById<RobotoTextView>(Resource.Id.menuItemHeader_firstName);
                _headerLastNameLabel = itemView.FindViewById<RobotoTextView>(Resource.Id.menuItemHeader_lastName);
                _headerOrganisationNameLabel = itemView.FindViewById<RobotoTextView>(Resource.Id.menuItemHeader_organisationName);
                _avatarImageView = itemView.FindViewById<ImageView>(Resource.Id.menuItemHeader_avatarImageView);
                ItemView = itemView;
            }

            /// <summary>
            /// Runs the selection command only for active items; taps on inactive items are
            /// ignored.
            /// </summary>
            private void ItemClick(object sender, EventArgs e)
            {
                if (_viewModel.IsActive)
                {
                    _viewModel?.ItemSelectedCommand.Execute(_viewModel);
                }
            }

            /// <summary>
            /// Target of the subscription made in RebindViewHolder; the header has no updates
            /// driven by property changes.
            /// </summary>
            private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
            }

            /// <summary>
            /// Loads the avatar from Settings.AvatarUrl, then moves the event subscriptions to item
            /// and fills the labels. The Glide signature is the current millisecond as text, for
            /// example "437" at 12:00:00.437, so the cache key changes on most binds and the image
            /// is fetched again instead of being served from cache.
            /// </summary>
            public void RebindViewHolder(MenuItemViewModel_Business item, string firstName, string lastName, string organisationName)
            {
                // With no avatar URL the placeholder goes back to the default, so an avatar saved
                // earlier is not shown in its place.
                if (!Settings.AvatarUrl.HasValue())
                {
                    placeholder = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.rf_avatar_40);
                }

                ((GenericRequestBuilder)Glide
                .With(_avatarImageView.Context)
                .Load(Android.Net.Uri.Parse(Settings.AvatarUrl)))
                .Placeholder(placeholder)
                .Signature(new Signature(((DateTime.Now.Millisecond).ToString())))
                .DontAnimate()
                .Into(new GlideSavingPlaceholderTarget(_avatarImageView, draw => placeholder = draw));

                // Detaching from the previous item first keeps a recycled holder from listening
                // to, or running commands for, an item it no longer shows.
                if (_viewModel != null)
                {
                    _viewModel.PropertyChanged -= ViewModelPropertyChanged;
                    ItemView.Click -= ItemClick;
                }

                _viewModel = item;
                _viewModel.PropertyChanged += ViewModelPropertyChanged;
                ItemView.Click += ItemClick;

                ItemView.Selected = item.IsSelected;
                // The label gets the first name and is then overwritten with first and last name
                // joined by a space, and the separate last-name label is hidden. A null part
                // becomes empty, so only a last name of "B" shows " B".
                _headerFirstNameLabel.Text = firstName;
                _headerFirstNameLabel.Text = $"{firstName} {lastName}";
                _headerLastNameLabel.Visibility = ViewStates.Gone;
                _headerOrganisationNameLabel.Text = organisationName;
            }
        }

        /// <summary>
        /// Regular section row with a title, a section icon, a notification badge and an optional
        /// divider; the icon and colors follow the selection state.
        /// </summary>
        private class RegularViewHolder : RecyclerView.ViewHolder
        {
            private readonly Color _activeMenuColor;
            private readonly Color _inactiveMenuColor;
            private MenuItemViewModel_Business _viewModel;

            public RegularViewHolder(View itemView, Color activeMenuColor, Color inactiveMenuColor, ColorStateList iconStateList)
                : base(itemView)
            {
                _activeMenuColor = activeMenuColor;
                _inactiveMenuColor = inactiveMenuColor;
                SectionText = itemView.FindViewById<RobotoTextView>(Resource.Id.menuItemRegular_sectionText);
                BadgeText = itemView.FindViewById<RobotoTextView>(Resource.Id.menuItemRegular_badgeText);
                DividerView = itemView.FindViewById<View>(Resource.Id.menuItemRegular_divider);
                MenuIcon = itemView.FindViewById<ImageView>(Resource.Id.menuItemRegular_menuIcon);
                BadgeLayout = itemView.FindViewById<FrameLayout>(Resource.Id.menuItemRegular_badgeLayout);
                MenuItemLayout = itemView.FindViewById<FrameLayout>(Resource.Id.menuItemRegular_menuItemLayout);
                ItemView = itemView;

                MenuIcon.ImageTintList = iconStateList;
            }

            public RobotoTextView SectionText { get; set; }

            public RobotoTextView BadgeText { get; set; }

            public ImageView MenuIcon { get; set; }

            public View DividerView { get; set; }

            public View MenuItemLayout { get; set; }

            // ReSharper disable once MemberCanBePrivate.Local
            public FrameLayout BadgeLayout { get; set; }

            /// <summary>
            /// Keeps a visible row current. A new NotificationCount updates the badge text and
            /// background, a change to IsSelected redraws the icon and title color, and every other
            /// property is ignored.
            /// </summary>
            private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (_viewModel == null)
                {
                    return;
                }

                switch (e.PropertyName)
                {
                    case nameof(_viewModel.NotificationCount):
                        BadgeText.Text = _viewModel.NotificationCount;
                        // Resource 0 clears the background, so a null or blank count shows no
                        // counter bubble.
                        BadgeLayout.SetBackgroundResource(string.IsNullOrWhiteSpace(_viewModel.NotificationCount) ? 0 : Resource.Drawable.rounded_corners_counter);
                        break;

                    case nameof(_viewModel.IsSelected):
                        SetSelectionDisplay();
                        break;
                }
            }

            /// <summary>
            /// Sets the icon for the current item's section and selection state and colors the
            /// title to match; the icon's Enabled flag drives the shared tint list.
            /// </summary>
            private void SetSelectionDisplay()
            {
                MenuIcon.SetImageResource(GetMenuDrawable(_viewModel.Section));

                if (_viewModel.IsSelected)
                {
                    SectionText.SetTextColor(_activeMenuColor);
                    MenuIcon.Enabled = true;
                }
                else
                {
                    SectionText.SetTextColor(_inactiveMenuColor);
                    MenuIcon.Enabled = false;
                }
            }

            /// <summary>
            /// Maps a section to its 24dp icon, picking the selected or unselected set from the
            /// view model's IsSelected rather than from a parameter. Mvd and GIBDD share the
            /// transport icon, and any section not listed yields 0.
            /// </summary>
            private int GetMenuDrawable(Section section)
            {
                if (_viewModel.IsSelected)
                {
                    switch (section)
                    {
                        case Section.Debt:
                            return Resource.Drawable.sr_debt_selected_24dp;

                        case Section.Mgkh:
                            return Resource.Drawable.sr_mgkh_selected_24dp;

                        case Section.MarkerCheckup:
                            return Resource.Drawable.sr_checkup_selected_24dp;

                        case Section.AboutApplication:
                            return Resource.Drawable.sr_about_selected_24dp;

                        case Section.Mvd:
                        case Section.GIBDD:
                            return Resource.Drawable.sr_transport_selected_24dp;

                        case Section.ZendatraFl:
                            return Resource.Drawable.sr_tax_selected_24dp;

                        case Section.Settings:
                            return Resource.Drawable.sr_settings_selected_24dp;

                        case Section.Notification:
                            return Resource.Drawable.sr_notification_selected_24dp;

                        case Section.Appeal:
                            return Resource.Drawable.sr_states_selected_24dp;

                        default:
                            return 0;
                    }
                }

                switch (section)
                {
                    case Section.Debt:
                        return Resource.Drawable.sr_debt_unselected_24dp;

                    case Section.Mgkh:
                        return Resource.Drawable.sr_mgkh_unselected_24dp;

                    case Section.MarkerCheckup:
                        return Resource.Drawable.sr_checkup_unselected_24dp;

                    case Section.AboutApplication:
                        return Resource.Drawable.sr_about_unselected_24dp;

                    case Section.Mvd:
                    case Section.GIBDD:
                        return Resource.Drawable.sr_transport_unselected_24dp;

                    case Section.ZendatraFl:
                        return Resource.Drawable.sr_tax_unselected_24dp;

                    case Section.Settings:
                        return Resource.Drawable.sr_settings_unselected_24dp;

                    case Section.Notification:
                        return Resource.Drawable.sr_notification_selected_24dp;

                    case Section.Appeal:
                        return Resource.Drawable.sr_states_unselected_24dp;

                    default:
                        return 0;
                }
            }

            /// <summary>
            /// Runs the badge command without the IsActive check used for taps on the row.
            /// </summary>
            private void BadgeClick(object sender, EventArgs e)
            {
                _viewModel.BadgeSelectedCommand.Execute(_viewModel);
            }

            /// <summary>
            /// A tap on the row layout selects the item only when the item is active.
            /// </summary>
            private void ItemClick(object sender, EventArgs e)
            {
                if (_viewModel.IsActive)
                {
                    _viewModel?.ItemSelectedCommand.Execute(_viewModel);
                }
            }

            /// <summary>
            /// Moves the subscriptions to item, then fills the title, divider, icon, badge and
            /// colors from it.
            /// </summary>
            public void RebindViewHolder(MenuItemViewModel_Business item)
            {
                // Handlers of the previous item come off first. Otherwise a recycled row would
                // keep updating from, and firing commands for, the item it showed before, and each
                // tap would be handled more than once.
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

                // The divider is shown only under the ZendatraFl row.
                Utils.SetBooleanVisibility(DividerView, item.Section == Section.ZendatraFl);

                MenuIcon.SetImageResource(GetMenuDrawable(item.Section));
                BadgeText.Text = item.NotificationCount;

                if (_viewModel.IsSelected)
                {
                    SectionText.SetTextColor(_activeMenuColor);
                    MenuIcon.Enabled = true;
                }
                else
                {
                    SectionText.SetTextColor(_inactiveMenuColor);
                    MenuIcon.Enabled = false;
                }

                // A null or blank count removes the badge background; the badge stays clickable in
                // both cases.
                BadgeLayout.SetBackgroundResource(string.IsNullOrWhiteSpace(item.NotificationCount) ? 0 : Resource.Drawable.rounded_corners_counter);
                BadgeText.Clickable = true;

                // <-- устанавливаем первичное состояние
                SetSelectionDisplay();
            }
        }
    }
}
