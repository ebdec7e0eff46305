/*
 * A pair of a property name and its validation message, read-only from outside and returned by the
 * validators in this namespace.
 */
namespace SolnoLor.Entities.Validation
{
    public class ErrorInfo : IErrorInfo
    {
        public ErrorInfo(string propertyName, string message)
        {
            Message = message;
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }
        public string Message { get; private set; }
    }
}
