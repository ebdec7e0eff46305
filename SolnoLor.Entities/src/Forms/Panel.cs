/*
 * A container panel with a title, HTML and clone options; the constructor sets its strings to
 * empty. When WithRadioButton is set, ParentRadioName extracts the linked radio name from a panel
 * name that ends in "_panel".
 */
using Newtonsoft.Json;

using System.Text.RegularExpressions;

namespace SolnoLor.Entities.Forms
{
    public class Panel : BaseContainerItem
    {
        public Panel()
        {
            this.Title = string.Empty;
            this.Html = string.Empty;
            this.CloneButtonName = string.Empty;
        }

        /// <summary>
        /// Matches a whole name made of word characters followed by "_panel"; for example,
        /// "payer_panel" captures "payer", and "payer_panel2" does not match.
        /// </summary>
        public const string RadioButtonLinkedPanelName = @"^(?<radioName>\w+)_panel$";

        #region Json properties

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("html")]
        public string Html { get; set; }

        [JsonProperty("clonable")]
        public bool Clonable { get; set; }

        [JsonProperty("cloneButtonName")]
        public string CloneButtonName { get; set; }

        [JsonProperty("withRadioButton")]
        public bool WithRadioButton { get; set; }

        [JsonIgnore]
        public string ParentRadioName
        {
            get
            {
                // Returns null when the flag is off or the name does not match. Name must be
                // non-null here, because Regex.Match throws on null input.
                if (this.WithRadioButton)
                {
                    var m = Regex.Match(this.Name, Panel.RadioButtonLinkedPanelName);
                    if (m.Success)
                        return m.Groups["radioName"].Value;
                }
                return null;
            }
        }
        #endregion
    }
}
