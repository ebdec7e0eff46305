/*
 * Contacts collection response that finds the first mobile contact with a non-empty value.
 */
using System.Linq;
using Newtonsoft.Json;
using SolnoLor.Entities.Base;

namespace SolnoLor.Entities.Profile
{
    public class PersonalDataContactsResult : BaseGetCollectionResponse<PersonalContact>
    {
        [JsonIgnore]
        public string FirstMobilePhone
        {
            get
            {
                // A null collection, or no matching mobile contact, gives an empty string rather
                // than null.
                if (this.Elements == null)
                    return string.Empty;
                var fphone = this.Elements.FirstOrDefault(c => c.ContactType == PersonalContactType.Mobile && !string.IsNullOrEmpty(c.Value));
                return fphone == null ? string.Empty : fphone.Value;
            }
        }
    }
}
