/*
 * Holds one banner read from JSON with Newtonsoft.Json, plus client-only fields marked JsonIgnore
 * that carry the header, callbacks and banner type. Several getters derive their values from Level
 * (IsHardcodeBanner, IsDisclaimer, CanClose, CanSubscribe), so changing Level changes all of them
 * at once. Text falls back to the "ru" entry of Messages when no text was set. CompareTo orders
 * banners by Level's own comparison, and UpdateBannerContent copies display fields from another
 * banner onto this instance.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.Banners
{
    public class Banner : IComparable<Banner>
    {
        private string _text;
        private bool _canClose = false;
        private string _iconUrl;

        [JsonProperty("mnemonic")]
        public string Mnemonic { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("level")]
        public BanerLevel Level { get; set; }

        [JsonProperty("text")]
        public string Text
        {
            get
            {
                // When HasValue reports no stored text, the first message whose lower-cased
                // Language equals "ru" is used. A null Messages list or no match yields null.
                if (!_text.HasValue())
                {
                    return Messages?
                        .FirstOrDefault(x => x.Language.ToLower() == "ru")?
                        .Message;
                }
                else return _text;
            }
            set { _text = value; }
        }

        [JsonProperty("notificationEnabled")]
        public bool NotificationEnabled { get; set; }

        [JsonProperty("messages")]
        public List<BannerMessage> Messages { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonIgnore]
        public string Header { get; set; }

        [JsonIgnore]
        public bool IsHardcodeBanner
        {
            get
            {
                return this.Level == BanerLevel.HARDCODE;
            }
        }

        [JsonIgnore]
        public Action Selected { get; set; }

        [JsonIgnore]
        public Action SecondaryItemSelected { get; set; }

        [JsonIgnore]
        public BannerType Type { get; set; }

        [JsonIgnore]
        public bool CanClose
        {
            // The stored flag counts only for the TARGETING and HARDCODE_ICON levels. For any
            // other level CanClose reads false, even after it was set to true.
            get { return _canClose && (Level == BanerLevel.TARGETING || Level == BanerLevel.HARDCODE_ICON); }
            set { _canClose = value; }
        }

        [JsonIgnore]
        public bool CanSubscribe
        {
            // Subscribing needs both a disclaimer level (INFO, EMPTY or WARN) and
            // NotificationEnabled.
            get { return this.IsDisclaimer && this.NotificationEnabled; }
        }

        [JsonProperty("isSubscribed", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsSubscribed { get; set; }

        [JsonIgnore]
        public bool IsDisclaimer
        {
            get { return Level == BanerLevel.INFO || Level == BanerLevel.EMPTY || Level == BanerLevel.WARN; }
        }

        [JsonIgnore]
        public string IconUrl
        {
            get
            {
                // Spaces are percent-encoded so the value can serve as a URL; for example "a
                // b.png" becomes "a%20b.png". No other characters are changed.
                if (_iconUrl.HasValue() && _iconUrl.Contains(" "))
                    return _iconUrl.Replace(" ", "%20");
                else
                    return _iconUrl;
            }
            set { _iconUrl = value; }
        }

        public int CompareTo(Banner other)
        {
            // Only Level is compared. other must not be null, since other.Level is read directly.
            return this.Level.CompareTo(other.Level);
        }

        public void UpdateBannerContent(Banner tb)
        {
            this.Header = tb.Header;
            // This goes through tb's Text getter, so the ru message fallback can be copied here
            // and stored as this banner's own text.
            this.Text = tb.Text;
            this.Type = tb.Type;
            this.Level = tb.Level;
            this.IconUrl = tb.IconUrl;
            this.Mnemonic = tb.Mnemonic;
            this.Selected = tb.Selected;
            this.SecondaryItemSelected = tb.SecondaryItemSelected;
            // This reads tb's derived value, so the stored flag becomes false whenever tb's level
            // does not allow closing. Code, Id, Messages, NotificationEnabled and IsSubscribed are
            // not copied and keep this banner's values.
            this.CanClose = tb.CanClose;
        }
    }
}
