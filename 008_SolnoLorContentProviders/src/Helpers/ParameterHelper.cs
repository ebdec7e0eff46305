using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using MvvmCross.Platform;

namespace SolnoLor.ContentProviders.Helpers
{
    public static class ParameterHelper
    {
        /// <summary>
        /// Returns the EnumMember value of the member; Single throws when the member lacks that
        /// attribute, and an undefined value makes GetName return null.
        /// </summary>
        public static string GetEnumMemberAttributeName<T>(T value) where T : struct
        {
            var type = typeof(T);
            var valueName = System.Enum.GetName(type, value);
            return type.GetField(valueName)
                .GetCustomAttributes(typeof(EnumMemberAttribute), true)
                .OfType<EnumMemberAttribute>()
                .Single().Value;
        }
    }
}
