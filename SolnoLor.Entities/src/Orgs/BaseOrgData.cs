namespace SolnoLor.Entities.Orgs
{
    using System;

    using Base;

    using Extensions;

    using Newtonsoft.Json;

    /// <summary>
    /// Сведения об организации.
    /// </summary>
    public abstract class BaseOrgData : BaseResponse
    {
        /// <summary>
        /// Gets or sets org id.
        /// </summary>
        [JsonProperty("oid")]
        public string Oid { get; set; }

        /// <summary>
        /// Gets or sets the full title of the organization.
        /// </summary>
        [JsonProperty("fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets branch org id.
        /// </summary>
        [JsonProperty("branchOid")]
        public string BranchOid { get; set; }

        /// <summary>
        /// Gets or sets the name of branch.
        /// </summary>
        [JsonProperty("branchName")]
        public string BranchName { get; set; }

        /// <summary>
        /// Gets or sets the short title of  organization.
        /// </summary>
        [JsonProperty("shortName")]
        public string ShortNameJson { get; set; }

        /// <summary>
        /// Gets short name.
        /// </summary>
        [JsonIgnore]
        public string ShortName
        {
            get
            {                
                // The branch name is shown only when both branch id and branch name have a value;
                // if either is missing, the organisation's own short name from JSON is used, even
                // when that is null.
                if (!BranchOid.HasValue() || !BranchName.HasValue())
                {
                    return ShortNameJson;
                }
                
                return BranchName;
            }
        }

        /// <summary>
        /// Gets id of branch org or head id of org.
        /// </summary>
        [JsonIgnore]
        public string BranchOrHeadOrgId
        {
            // Falls back to the head organisation id only when BranchOid is null; an empty
            // BranchOid string is returned as it is, unlike in ShortName.
            get { return BranchOid ?? Oid; }
        }

        /// <summary>
        /// Gets or sets the KPP.
        /// </summary>
        [JsonProperty("kpp")]
        public string Kpp { get; set; }

        /// <summary>
        /// Gets or sets the type of organisation.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public Type Type { get; set; }

        /// <summary>
        /// Gets or sets the OGRN.
        /// </summary>
        [JsonProperty("ogrn")]
        public string Ogrn { get; set; }

        /// <summary>
        /// Gets the type code of OGRN.
        /// </summary>
        [JsonIgnore]
        public string TypeOgrn
        {
            get
            {
                // KPP is the label only when OGRN is missing and KPP is present. Note it has no
                // trailing colon, unlike the other two labels.
                if (!Ogrn.HasValue() && Kpp.HasValue())
                {
                    return "КПП";
                }

                // A business type gets the individual-entrepreneur label; every other type,
                // including any default value, gets the plain OGRN label.
                return Type == Type.Business ? "ОГРНИП:" : "ОГРН:";
            }
        }
    }
}
