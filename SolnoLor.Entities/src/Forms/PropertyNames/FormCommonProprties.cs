/*
 * Collects, as string constants, the JSON property names shared by form items, so code that reads
 * or writes raw JSON uses one spelling for each.
 */
namespace SolnoLor.Entities.Forms.PropertyNames
{
    public class FormCommonProprties
    {
        /// <summary>
        /// The constants keep the exact casing of the payload keys: "readonly" is all lower case,
        /// while "className", "fullPath" and "textValue" are camel case.
        /// </summary>
        public const string ReadOnly = "readonly";
        public const string ClassName = "className";
        public const string Name = "name";
        public const string FullPath = "fullPath";
        public const string Value = "value";
        public const string Required = "required";
        public const string Label = "label";
        public const string Visible = "visible";
        public const string TextValue = "textValue";
        public const string Disabled = "disabled";
        public const string Items = "items";
        public const string Rules = "rules";
        public const string Description = "description";
        public const string Title = "title";
        public const string Text = "text";
        public const string Validators = "validators";
        public const string Hint = "hint";
    }
}
