/*
 * Turns an organization's details into four display strings for a contacts page: legal address,
 * actual address, phone and fax. The base class hands loaded OrgDetails to ShowData, which picks
 * one address of each wanted type and one contact of each wanted type. It stores their text in
 * private fields, marks data as loaded and raises change notifications for every property. Each
 * public property is read-only and returns a placeholder resource when its field is null or empty.
 */
using SolnoLor.ContentProviders.Orgs;
using SolnoLor.Entities.Orgs;
using SolnoLor.Entities.Profile;
using SolnoLor.Common.Business.Extensions;
using SolnoLor.Common.Services;

namespace SolnoLor.Common.Business.ViewModels.Profile
{
    public class OrgContactsViewModel : OrgDetailsViewModel
    {
        public override string PageTitle => StringResources_Business.Profile_Org_Contacts_Title;

        public OrgContactsViewModel(IOrganizationsContentProvider organizationsContentProvider,
            ICommonObjectsService commonObjectsService) : base(organizationsContentProvider, commonObjectsService)
        {

        }


        private string _legalAddress;
        /// <summary>
        /// All four getters share one fallback resource, so any missing value shows the same
        /// placeholder text.
        /// </summary>
        public string LegalAddress
        {
            get
            {
                if (!string.IsNullOrEmpty(_legalAddress))
                {
                    return _legalAddress;
                }
                return StringResources_Business.Org_Phone_Empty;
            }
        }

        private string _actualAddress;
        public string ActualAddress
        {
            get
            {
                if (!string.IsNullOrEmpty(_actualAddress))
                {
                    return _actualAddress;
                }
                return StringResources_Business.Org_Phone_Empty;
            }
        }


        private string _phone;
        public string Phone
        {
            get
            {
                if (!string.IsNullOrEmpty(_phone))
                {
                    return _phone;
                }
                return StringResources_Business.Org_Phone_Empty;
            }
        }

        private string _fax;
        public string Fax
        {
            get
            {
                if (!string.IsNullOrEmpty(_fax))
                {
                    return _fax;
                }
                return StringResources_Business.Org_Phone_Empty;
            }
        }

        /// <summary>
        /// Each scan stops as soon as both wanted types have been seen, and until then a later
        /// match overwrites an earlier one. Example: addresses [Legal A, Legal B, Actual C, Legal
        /// D] give legal B and actual C, and D is never read.
        /// </summary>
        protected override void ShowData(OrgDetails details)
        {
            OrgAddress legalAddress = null, actualAddress = null;
            if (details.Addresses != null && details.Addresses.Size != 0)
            {
                foreach (var address in details.Addresses.Elements)
                {
                    if (address.Type == OrgAddressType.LegalAddress)
                    {
                        legalAddress = address;
                    } 
                    if (address.Type == OrgAddressType.ActualAddress)
                    {
                        actualAddress = address;
                    }

                    if (legalAddress != null && actualAddress != null)
                    {
                        break;
                    }
                }
            }
           
            _legalAddress = legalAddress?.AddressStringFull;
            _actualAddress = actualAddress?.AddressStringFull;

            OrgContact phone = null, fax = null;
            // Contacts are guarded on Elements being non-null rather than on Size; an empty list
            // simply leaves phone and fax null.
            if (details.Contacts?.Elements != null)
            {
                foreach (var contact in details.Contacts.Elements)
                {
                    if (contact.ContactType == OrgContactType.Phone)
                    {
                        phone = contact;
                    }
                    if (contact.ContactType == OrgContactType.Fax)
                    {
                        fax = contact;
                    }

                    if (phone != null && fax != null)
                    {
                        break;
                    }
                }
            }
            
            _phone = phone?.Value;
            _fax = fax?.Value;
            DataLoaded();
            // The properties have no setters and raise no notifications of their own, so this call
            // is what makes bound views read them again.
            RaiseAllPropertiesChanged();
        }
    }
}
