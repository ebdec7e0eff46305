using System;
using Newtonsoft.Json;

namespace SolnoLor.Entities.Support
{
    /// <summary>
    /// A file attached to a support message. The body is loaded on demand; setting it raises
    /// BodyUpdated.
    /// </summary>
    public class File
    {
        private byte[] _body;

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("ext")]
        public string Ext { get; set; }

        [JsonProperty("mime")]
        public string Mime { get; set; }

        [JsonProperty("link")]
        public string Link { get; set; }

        [JsonProperty("body", NullValueHandling = NullValueHandling.Ignore)]
        public byte[] Body
        {
            get { return _body; }
            set
            {
                _body = value;
                BodyUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler BodyUpdated;
    }
}
