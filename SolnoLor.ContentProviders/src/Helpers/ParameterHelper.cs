using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using MvvmCross.Platform;

namespace SolnoLor.ContentProviders.Helpers
{
    public static class ParameterHelper
    {
        /// <summary>
        /// Returns the EnumMember value of the member, or its name when it lacks that attribute; an
        /// undefined value makes GetName return null.
        /// </summary>
        public static string GetEnumMemberAttributeName<T>(T value) where T : struct
        {
            var type = typeof(T);
            var valueName = System.Enum.GetName(type, value);
            return type.GetField(valueName)
                .GetCustomAttributes(typeof(EnumMemberAttribute), true)
                .OfType<EnumMemberAttribute>()
                .SingleOrDefault()?.Value ?? valueName;
        }
    }
}
