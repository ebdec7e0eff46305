/*
 * A radio button group form item: the constructor sets Label, Value and TextValue to empty
 * strings, and the options come from the JSON "list" key. DeepCopy extends the base copy by giving
 * the copy its own list of new option objects.
 */
using Newtonsoft.Json;

using System.Collections.Generic;
using System.Linq;

namespace SolnoLor.Entities.Forms
{
    public class RadioButtonField : BaseItem
    {
        public RadioButtonField()
        {
            this.Label = string.Empty;
            this.Value = string.Empty;
            this.TextValue = string.Empty;
        }

        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [JsonProperty("radioGroupName")]
        public string RadioGroupName { get; set; }
        
        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("textValue")]
        public string TextValue { get; set; }

        /// <summary>
        /// The JSON key "sex" is exposed as IsGender.
        /// </summary>
        [JsonProperty("sex")]
        public bool IsGender { get; set; }

        [JsonProperty("list")]
        public List<RadioButtonItem> Items { get; set; }

        /// <summary>
        /// Starts from base.DeepCopy and then replaces Items with new RadioButtonItem objects that
        /// hold the same Label and Value. Editing an option on the copy therefore leaves the
        /// original unchanged. If Items is null, the copy keeps whatever the base copy gave it. If
        /// the base copy is not a RadioButtonField, it is returned as is.
        /// </summary>
        public override BaseItem DeepCopy()
        {
            var destination = base.DeepCopy();
            if (destination is RadioButtonField)
            {
                var radio = destination as RadioButtonField;
                if (this.Items != null)
                {
                    radio.Items = this.Items.Select(x =>
                        new RadioButtonItem
                            {
                                Label  = x.Label,
                                Value = x.Value
                            }
                    ).ToList();
                }
            }
            return destination;
        }
    }

    public class RadioButtonItem
    {
        [JsonProperty("value")]
        public string Value { get; set; }


        [JsonProperty("label")]
        public string Label { get; set; }
    }
}
