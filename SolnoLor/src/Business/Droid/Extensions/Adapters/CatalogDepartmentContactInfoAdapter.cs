using System;
using System.Runtime;
using System.Collections.Generic;

using Android.Views;
using Android.Widget;
using Net.Braremex.Htmlspanner;
using Android.Text;
using Android.Text.Method;
using SolnoLor.Common.ViewModels.Catalog;
using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Entities.Catalog;
using Android.Content;
using Android.Net;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Entities.Extensions;
using SolnoLor.Common.CustomPlugins;
using MvvmCross.Platform;

namespace SolnoLor.Business.Droid.Extensions.Adapters
{
    /// <summary>
    /// Department contacts screen flattened into one list of groups: a top header, then an optional
    /// Persons block and an optional Offices block, each a group header followed by one expandable
    /// group per entry.
    /// </summary>
    public class CatalogDepartmentContactInfoAdapter : BaseExpandableListAdapter, IDialogInterfaceOnClickListener
    {
        private CatalogDepartmentContactInfoViewModel _viewModel;
        private Context _context;
        private List<Tuple<CatalogDepartmenContactInfotViewType, object>> Items;

        public CatalogDepartmentContactInfoAdapter(CatalogDepartmentContactInfoViewModel viewModel, Context context)
        {
            _viewModel = viewModel;
            _context = context;
            FillItems();
        }

        public void FillItems()
        {
            // GroupCount is used only as the initial capacity; it matches the number of entries
            // added below.
            Items = new List<Tuple<CatalogDepartmenContactInfotViewType, object>>(GroupCount);
            Items.Add(new Tuple<CatalogDepartmenContactInfotViewType, object>(CatalogDepartmenContactInfotViewType.TopHeader, "TopHeader"));

            // A section with no entries gets no group header at all.
            if (ContactsCount != 0)
            {
                Items.Add(new Tuple<CatalogDepartmenContactInfotViewType, object>(CatalogDepartmenContactInfotViewType.GroupHeader, SolnoLor.Common.StringResources.CatalogDepartmentContactInfo_Persons));
                foreach (var item in _viewModel.DepartamentDetails.Contacts)
                {
                    Items.Add(new Tuple<CatalogDepartmenContactInfotViewType, object>(CatalogDepartmenContactInfotViewType.Contact, item));
                }
            }

            if (OfficesCount != 0)
            {
                Items.Add(new Tuple<CatalogDepartmenContactInfotViewType, object>(CatalogDepartmenContactInfotViewType.GroupHeader, SolnoLor.Common.StringResources.CatalogDepartmentContactInfo_Offices));
                foreach (var item in _viewModel.DepartamentDetails.Offices)
                {
                    Items.Add(new Tuple<CatalogDepartmenContactInfotViewType, object>(CatalogDepartmenContactInfotViewType.Office, item));
                }
            }

            // Calling this again rebuilds the list from the view model and refreshes the view.
            NotifyDataSetChanged();
        }

        int ContactsCount
        {
            get
            {
                if(_viewModel.DepartamentDetails.Contacts != null)
                    return _viewModel.DepartamentDetails.Contacts.Count;

                return 0;
            }
        }

        int OfficesCount
        {
            get
            {
                if (_viewModel.DepartamentDetails.Offices != null)
                    return _viewModel.DepartamentDetails.Offices.Count;

                return 0;
            }
        }

        /// <summary>
        /// One top header, plus for each non-empty section its entries and one header, e.g. 2
        /// contacts and 3 offices give 1 + 3 + 4 = 8.
        /// </summary>
        public override int GroupCount
        {
            get
            {
                var count = 1;

                if (ContactsCount != 0)
                    count += ContactsCount + 1;

                if (OfficesCount != 0)
                    count += OfficesCount + 1;

                return count;
            }
        }

        /// <summary>
        /// Only contact and office groups expand, each into a single detail child; headers have
        /// none.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            var type = Items[groupPosition].Item1;

            if (type == CatalogDepartmenContactInfotViewType.Contact || type == CatalogDepartmenContactInfotViewType.Office)
                return 1;
            else
                return 0;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return Items[groupPosition].ToJavaObject();
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return (Items[groupPosition].Item2).ToJavaObject();
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override bool HasStableIds
        {
            get
            {
                return true;
            }
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return false;
        }

        /// <summary>
        /// Every call inflates a fresh layout and ignores convertView, because the group types use
        /// different layouts.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            LayoutInflater mInflater = LayoutInflater.From(parent.Context);
            var group = GetGroup(groupPosition).ToNetObject<Tuple<CatalogDepartmenContactInfotViewType, object>>();

            var type = group.Item1;

            switch (type)
            {
                case CatalogDepartmenContactInfotViewType.TopHeader:
                    convertView = mInflater.Inflate(Resource.Layout.catalog_department_contact_info_top_header_layout, null);
                    // The holder is not kept anywhere; it exists only to wire up the new view.
                    new TopHeaderViewHolder(convertView, _viewModel, this);
                    break;
                case CatalogDepartmenContactInfotViewType.GroupHeader:
                    convertView = mInflater.Inflate(Resource.Layout.catalog_department_contact_info_header_item_layout, null);

                    var header = convertView.FindViewById<TextView>(Resource.Id.contact_info_header_text);
                    header.Text = (string)group.Item2;
                    break;
                case CatalogDepartmenContactInfotViewType.Contact:
                    convertView = mInflater.Inflate(Resource.Layout.catalog_department_contact_info_expandable_item_layout, null);
                    var childText = GetGroup(groupPosition).ToNetObject<Tuple<CatalogDepartmenContactInfotViewType, object>>();
                    var contact = (Contact)childText.Item2;

                    var lblListHeader = (TextView)convertView.FindViewById<TextView>(Resource.Id.faq_header_text);
                    // Names and titles are set only when present, so an empty value leaves the
                    // layout's default text.
                    if (contact.NameFormatted.HasValue())
                        lblListHeader.Text = contact.NameFormatted;

                    var icon = convertView.FindViewById<ImageView>(Resource.Id.faqHeaderIcon);

                    if (isExpanded)
                        icon.SetBackgroundResource(Resource.Drawable.list_icon_expanded);
                    else
                        icon.SetBackgroundResource(Resource.Drawable.list_icon_normal);

                    break;
                case CatalogDepartmenContactInfotViewType.Office:
                    convertView = mInflater.Inflate(Resource.Layout.catalog_department_contact_info_expandable_item_layout, null);
                    var childTextOffice = GetGroup(groupPosition).ToNetObject<Tuple<CatalogDepartmenContactInfotViewType, object>>();
                    var office = (Place)childTextOffice.Item2;

                    var lblListHeaderOffice = (TextView)convertView.FindViewById<TextView>(Resource.Id.faq_header_text);
                    if (office.Title.HasValue())
                        lblListHeaderOffice.Text = office.Title;

                    var iconOffice = convertView.FindViewById<ImageView>(Resource.Id.faqHeaderIcon);

                    if (isExpanded)
                        iconOffice.SetBackgroundResource(Resource.Drawable.list_icon_expanded);
                    else
                        iconOffice.SetBackgroundResource(Resource.Drawable.list_icon_normal);
                    break;
            }

            return convertView;
        }

        public override View GetChildView(int groupPosition, int childPosition,
                bool isLastChild, View convertView, ViewGroup parent)
        {
            LayoutInflater mInflater = LayoutInflater.From(parent.Context);
            var group = GetGroup(groupPosition).ToNetObject<Tuple<CatalogDepartmenContactInfotViewType, object>>();          

            if (group.Item1 == CatalogDepartmenContactInfotViewType.Contact)
            {
                convertView = mInflater.Inflate(Resource.Layout.catalog_department_contact_info_item_layout, null);
                new ContactViewHolder(convertView, (Contact)group.Item2, _viewModel, this);
            }

            // Header groups have no children, so convertView is returned unchanged for them.
            if (group.Item1 == CatalogDepartmenContactInfotViewType.Office)
            {
                convertView = mInflater.Inflate(Resource.Layout.catalog_department_contact_office_item_layout, null);
                new OfficeViewHolder(convertView, (Place)group.Item2, _viewModel, this);
            }
             
            return convertView;
        }

        /// <summary>
        /// Holds the address to copy when the dialog's positive button is pressed.
        /// </summary>
        string _lastEmail;

        public void OnClick(IDialogInterface dialog, int which)
        {
            // -1 is the positive button id, which here is the Copy action; any other button only
            // closes the dialog.
            if (which == -1)
            {
                Mvx.Resolve<ISharePlugin>().CopyToClipboard(_lastEmail);
                dialog.Dismiss();
                Toast.MakeText(_context, SolnoLor.Common.StringResources.BaseCatalogDepartment_AddressCopied, ToastLength.Short).Show();
            }
            else
            {
                dialog.Dismiss();
            }
        }

        public void SendMail(string email)
        {
            // An address without "@" cannot be used as a mailto target, so the user is offered to
            // copy it instead.
            if (!email.Contains("@"))
            {
                _lastEmail = email;

                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(_context);
                builder.SetTitle("Неверный формат");
                builder.SetMessage(SolnoLor.Common.StringResources.BaseCatalogDepartment_CantParseEmail);
                builder.SetCancelable(true);
                builder.SetPositiveButton(SolnoLor.Common.StringResources.Copy, this);
                builder.SetNegativeButton(SolnoLor.Common.StringResources.Close, this);
                builder.Create().Show();

                return;
            }



            // FromParts encodes the address as the scheme-specific part, and ACTION_SENDTO limits
            // the chooser to apps handling mailto.
            var emailIntent = new Intent(Android.Content.Intent.ActionSendto, Android.Net.Uri.FromParts("mailto", email, null));
            _context.StartActivity(Intent.CreateChooser(emailIntent, "Отправить сообщение..."));
        }
    }
}
