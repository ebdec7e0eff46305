/*
 * Converts an enum value to text, using the Value of an EnumMemberAttribute on the matching field
 * when present and the plain member name otherwise.
 */
using MvvmCross.Platform;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace SolnoLor.Common.Helpers
{
	public static class EnumHelper
	{
		public static string ToEnumString<T>(this T instance)
		{
			string enumString = instance.ToString();

			// Combined flags or undefined numbers format as text with no matching field, so
			// GetField returns null and ToString's output is returned.
			var field = typeof(T).GetField(enumString);
			if (field != null)
			{
				var attribute = (EnumMemberAttribute)field.GetCustomAttributes(typeof(EnumMemberAttribute), false).SingleOrDefault();
				if (attribute != null)
				{
					enumString = attribute.Value;
				}
			}

			return enumString;
		}
	}
}
