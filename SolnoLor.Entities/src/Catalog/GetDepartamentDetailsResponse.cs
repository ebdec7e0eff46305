/*
 * Describes one department's details as read from JSON: parent, child departments, offices,
 * passports, contacts and schedule text. Schedule fields are kept raw and are exposed cleaned
 * through ScheduleFormatted getters, which pass them to TextHelper.ClearHtmlTags2.
 * Child.ToRegionalChild adapts a child into the RegionalChild shape used by regional department
 * lists. Contact.NameFormatted builds a display name from the separate name parts.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.OfflineServices;
using SolnoLor.Utilities.Helpers;
using System;
using System.Collections.Generic;

namespace SolnoLor.Entities.Catalog
{
    public class GetDepartamentDetailsResponse : BaseResponse
    {
        [JsonProperty("gisdo")]
        public bool Gisdo { get; set; }

        [JsonProperty("parent")]
        public Parent Parent { get; set; }

        [JsonProperty("director")]
        public string Director { get; set; }

        /// <summary>
        /// Offices and Passports reuse the Place and Passport types; Passport brings its own image
        /// selection and conversion to CatalogService.
        /// </summary>
        [JsonProperty("offices")]
        public List<Place> Offices { get; set; }

        [JsonProperty("shortTitle")]
        public string ShortTitle { get; set; }

        [JsonProperty("passports")]
        public List<Passport> Passports { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("callCenterPhone")]
        public string CallCenterPhone { get; set; }

        [JsonProperty("webSiteUrl")]
        public string WebSiteUrl { get; set; }

        /// <summary>
        /// Schedule stays for JSON binding, and the Obsolete attribute sends callers to
        /// ScheduleFormatted.
        /// </summary>
        [JsonProperty("schedule")]
        [Obsolete("Use ScheduleFormatted instead")]
        public string Schedule { get; set; }
        public string ScheduleFormatted
        {
            // ClearHtmlTags2 runs again on every read, with true as its second argument; nothing
            // is cached.
            get { return TextHelper.ClearHtmlTags2(Schedule, true); }
        }

        [JsonProperty("ssn")]
        public int Ssn { get; set; }

        [JsonProperty("ico")]
        public string Ico { get; set; }

        /// <summary>
        /// Children is a flat list of Child summaries, not nested detail responses; ToRegionalChild
        /// converts each one.
        /// </summary>
        [JsonProperty("children")]
        public IList<Child> Children { get; set; }

        [JsonProperty("admLevel")]
        public string AdmLevel { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("contacts")]
        public List<Contact> Contacts { get; set; }

        [JsonProperty("subordination")]
        public string Subordination { get; set; }
    }

    /// <summary>
    /// A minimal description of the parent department: ids, title, icon, version and ssn.
    /// </summary>
    public class Parent
    {
        [JsonProperty("ico")]
        public string Ico { get; set; }

        [JsonProperty("pid")]
        public string Pid { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("ssn")]
        public int Ssn { get; set; }
    }

    /// <summary>
    /// A summary of a subordinate department as listed in the details response.
    /// </summary>
    public class Child
    {
        [JsonProperty("stateStructureType")]
        public string StateStructureType { get; set; }

        [JsonProperty("ico")]
        public string Ico { get; set; }

        [JsonProperty("pid")]
        public string Pid { get; set; }

        [JsonProperty("admLevel")]
        public string AdmLevel { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("shortTitle")]
        public string ShortTitle { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("ssn")]
        public int Ssn { get; set; }

        [JsonProperty("subordination")]
        public string Subordination { get; set; }

        public RegionalChild ToRegionalChild()
        {
            // Only the string fields carry over: Id goes into SsCode, Title and ShortTitle are
            // copied, and the integer AdmLevel, ParentId and Id are set to -1. The Child's string
            // AdmLevel is not used, and Children stays null.
            return new RegionalChild
            {
                SsInfo = new SsInfo
                {
                    AdmLevel = -1,
                    ParentId = -1,
                    Id = -1,
                    SsCode = Id, 
                    Title = Title,
                    ShortTitle = ShortTitle
                },
            };
        }
    }

    /// <summary>
    /// One contact person of the department. The separate name parts are obsolete in favour of
    /// NameFormatted.
    /// </summary>
    public class Contact
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("schedule")]
        [Obsolete("Use ScheduleFormatted instead")]
        public string Schedule { get; set; }
        
        [JsonProperty("firstname")]
        [Obsolete("Use NameFormatted instead")]
        public string Firstname { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("middlename")]
        [Obsolete("Use NameFormatted instead")]
        public string Middlename { get; set; }

        [JsonProperty("functionary")]
        public string Functionary { get; set; }

        [JsonProperty("lastname")]
        [Obsolete("Use NameFormatted instead")]
        public string Lastname { get; set; }

        public string ScheduleFormatted
        {
            get { return TextHelper.ClearHtmlTags2(Schedule, true); }
        }

        public string NameFormatted
        {
            get
            {
                // When Firstname is blank the result is Lastname alone, which may itself be null
                // or blank.
                if (String.IsNullOrWhiteSpace(Firstname))
                    return Lastname;

                // The order is last name, first name, then middle name when it is not blank. For
                // example, Lastname "Smith", Firstname "Anna" and Middlename "Lee" give "Smith
                // Anna Lee"; without Middlename the result is "Smith Anna".
                var name = new System.Text.StringBuilder(Lastname) ;
                name.Append(" " + Firstname);
                if (!String.IsNullOrWhiteSpace(Middlename))
                    name.Append(" " + Middlename);

                return name.ToString();
            }
        }
    }
}
