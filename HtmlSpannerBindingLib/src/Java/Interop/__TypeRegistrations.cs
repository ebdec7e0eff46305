/*
 * Registers no Java package-to-type mappings, because both arrays passed to TypeManager are empty.
 * Lookup resolves a Java type name through a mapping table and returns null when either the
 * mapping or the .NET type is missing.
 */
using System;
using System.Linq;

using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "Registration is done in external .java file")]
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[]{}, new global::System.Converter<string, Type>[]{});
		}

		static Type? Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return Type.GetType (type);
		}
	}
}
