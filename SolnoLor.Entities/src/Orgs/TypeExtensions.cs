using System.Reflection;
using System.Runtime.Serialization;

namespace SolnoLor.Entities.Orgs
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The organisation type as the services write it (its EnumMember value): Legal gives "LEGAL".
        /// </summary>
        public static string ToRequestString(this Type type)
        {
            var member = typeof(Type).GetField(type.ToString())?.GetCustomAttribute<EnumMemberAttribute>();
            return member?.Value ?? type.ToString();
        }
    }
}
