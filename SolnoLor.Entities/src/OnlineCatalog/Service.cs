/*
 * Describes one service of a passport as read from JSON. Passport is not read from JSON, so
 * FullEpguId adds the passport id only after that property has been assigned. FormMnemonic can
 * pack a form part and a card part joined by an underscore, and the three derived properties at
 * the end read that split.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace SolnoLor.Entities.OnlineCatalog
{
    public class Service
    {
        [JsonProperty("epguId")]
        public string EpguId { get; set; }
        [JsonProperty("orderNumber")]
        public int OrderNumber { get; set; }
        [JsonProperty("skipCard")]
        public bool SkipCard { get; set; }
        [JsonProperty("formMnemonic")]
        public string FormMnemonic { get; set; }
        [JsonProperty("serviceRecipients")]
        public IList<string> ServiceRecipients { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("openEqueue")]
        public bool OpenEqueue { get; set; }
        [JsonProperty("serviceTargetExtId")]
        public string ServiceTargetExtId { get; set; }
        [JsonProperty("metaCode")]
        public string MetaCode { get; set; }

        [JsonIgnore]
        public Passport Passport { get; set; }

        [JsonIgnore]
        public string FullEpguId
        {
            get
            {
                if (Passport != null)
                {
                    // Joins both ids with a slash, so passport "10" and service "3" give "10/3".
                    return string.Format("{0}/{1}", Passport.EpguId, EpguId);
                }
                return EpguId;
            }
        }

        [JsonIgnore]
        public string RealFormMnemonic
        {
            get
            {
                // The pattern needs at least one character on each side of an underscore, so
                // "form_card" returns "form" while "form" is returned whole; a null FormMnemonic
                // makes Regex.IsMatch throw ArgumentNullException.
                if (Regex.IsMatch(FormMnemonic, @"^.+_.+$"))
                {
                    return FormMnemonic.Split(new string[] { "_" }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                }
                return FormMnemonic;
            }
        }

        [JsonIgnore]
        public string RealCardMnemonic
        {
            get
            {
                if (Regex.IsMatch(FormMnemonic, @"^.+_.+$"))
                {
                    // With more than one underscore, as in "a_b_c", only the second piece "b" is
                    // returned, and empty pieces are dropped by the split before indexing.
                    return FormMnemonic.Split(new string[] { "_" }, System.StringSplitOptions.RemoveEmptyEntries)[1];
                }
                return string.Empty;
            }
        }

        [JsonIgnore]
        public bool OldConstructor
        {
            get
            {
                // This is the same test the two properties above use, so it is true exactly when
                // they split FormMnemonic.
                return Regex.IsMatch(FormMnemonic, @"^.+_.+$");
            }
        }
    }
}
