/*
 * Builds a polymorphic List<BaseItem> from a JSON array of form items. Each item's concrete class
 * is chosen from its "className" property, and the item is converted into that class. Items keep
 * their array order, and each array element adds exactly one entry, because unrecognised class
 * names still produce a plain BaseItem. Non-array tokens return null. Writing serializes the value
 * through a fresh JToken.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolnoLor.Entities.Forms;
using System.Collections.Generic;

namespace SolnoLor.Entities.JsonConverters
{
    public class FormItemConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // FromObject uses the runtime type of value, so each item keeps its subclass
            // properties on output.
            JToken.FromObject(value).WriteTo(writer);
        }
        
        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.StartArray)
            {
                var result = new List<BaseItem>();
                var ja = JArray.Load(reader);
                foreach (var jt in ja)
                {
                    // The match on the string is exact and case-sensitive. For an element without
                    // "className" the indexer returns null and ToString throws, which aborts the
                    // whole list.
                    switch (jt["className"].ToString())
                    {
                        case "FormStep":
                            // ToObject without a serializer uses a default one, so converters
                            // registered only on the serializer passed to ReadJson are not applied
                            // to the items.
                            result.Add(jt.ToObject<FormStep>());
                            break;
                        // Two names map to one class here: both "PanelWorkActivity" and "Panel"
                        // become Panel, so the difference between them is lost after reading.
                        case "PanelWorkActivity":
                        case "Panel":
                            result.Add(jt.ToObject<Panel>());
                            break;
                        case "Label":
                            result.Add(jt.ToObject<LabelField>());
                            break;
                        case "FieldText":
                            result.Add(jt.ToObject<TextField>());
                            break;
                        case "FieldRadio":
                            result.Add(jt.ToObject<RadioButtonField>());
                            break;
                        case "FieldTextDate":
                            result.Add(jt.ToObject<DateField>());
                            break;
                        case "FieldCheckbox":
                            result.Add(jt.ToObject<CheckBoxField>());
                            break;
                        case "FieldDropdown":
                            result.Add(jt.ToObject<DropDownField>());
                            break;
                        case "FieldDropdownHierarchic":
                            result.Add(jt.ToObject<DropdownHierarchicField>());
                            break;
                        // In the same way, "ImageEditor" and "FieldPhotoEditor" both become
                        // PhotoEditorField.
                        case "ImageEditor":
                        case "FieldPhotoEditor":
                            result.Add(jt.ToObject<PhotoEditorField>());
                            break;
                        case "FormButton":
                            result.Add(jt.ToObject<ButtonField>());
                            break;
                        case "FieldTextArea":
                            result.Add(jt.ToObject<TextAreaField>());
                            break;
                        case "Kladr":
                            result.Add(jt.ToObject<KladrField>());
                            break;
                        case "FieldUpload":
                            result.Add(jt.ToObject<FileUploadField>());
                            break;
                        case "Weltelin":
                            result.Add(jt.ToObject<WeltelinField>());
                            break;
                        case "FieldMapWithList":
                            result.Add(jt.ToObject<MapWithListField>());
                            break;
                        case "InnerStep":
                            result.Add(jt.ToObject<InnerStep>());
                            break;
                        case "FieldYear":
                            result.Add(jt.ToObject<YearField>());
                            break;
                        case "FieldMonthExt":
                            result.Add(jt.ToObject<MonthField>());
                            break;
                        default:
                            // Falling back to BaseItem keeps unknown items in place instead of
                            // failing. Properties that BaseItem does not declare are ignored by
                            // the default conversion and are lost.
                            result.Add(jt.ToObject<BaseItem>());
                            break;
                    }
                }
                return result;
            }
            
            return null;
        }

        public override bool CanConvert(System.Type objectType)
        {
            return true;
        }
    }
}
