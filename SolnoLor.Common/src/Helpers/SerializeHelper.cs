/*
 * JSON extension helpers built on the IMvxJsonConverter resolved from Mvx, with DeepCopy chaining
 * a serialize and a deserialize.
 */
using System;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace SolnoLor.Common.Helpers
{
	public static class SerializeHelper
	{
		/// <summary>
		/// Null gives an empty string; converter failures are rethrown as a plain Exception
		/// carrying only the original message.
		/// </summary>
		public static string SerializeToJson<T>(this T value) where T : class
		{
			if (value == null)
				return string.Empty;

			try
			{
				return Mvx.Resolve<IMvxJsonConverter>().SerializeObject(value);
			}
			catch (Exception ex)
			{
				throw new Exception("JSON serializtion error.\r\n" + ex.Message);
			}
		}

		/// <summary>
		/// Null or empty text gives null; with safe set, parse failures also give null instead of
		/// throwing.
		/// </summary>
		public static T DeserializeJson<T>(this string serializedObject, bool safe = false) where T : class
		{
			if (string.IsNullOrEmpty(serializedObject))
				return null;

			try
			{
				return Mvx.Resolve<IMvxJsonConverter>().DeserializeObject<T>(serializedObject);
			}
			catch (Exception ex)
			{
				if (safe)
					return null;
				throw new Exception("JSON deserializtion error.\r\n" + ex.Message);
			}
		}

		/// <summary>
		/// Copies by JSON round trip, so only state the converter serialises survives; failures
		/// throw because safe is left false.
		/// </summary>
		public static T DeepCopy<T>(this T obj) where T : class
		{
			if (obj == null)
				return null;

			return obj.SerializeToJson().DeserializeJson<T>();
		}
	}
}
