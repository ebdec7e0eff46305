namespace SolnoLor.Entities.Validation
{
    /// <summary>
    /// An e-mail address: one "@" with a dotted domain after it and no spaces.
    /// </summary>
    public class EmailAttribute : RegexAttribute
    {
        public EmailAttribute(string propertyAlias = "", string message = ValidationConsts.EmailFormatError, int sortOrder = 0)
            : base(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", message, propertyAlias, true, sortOrder)
        {
        }
    }
}
