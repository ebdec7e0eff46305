/*
 * Exposes the Java class org/htmlcleaner/Utils to managed code through JNI. Three static Java
 * fields appear as static properties. Each wrapped static Java method has a managed static
 * counterpart that marshals its arguments into JValues, calls through class_ref and converts the
 * result back. Every field, constructor and method JNI ID is looked up on first use and kept in
 * its own static IntPtr, so later calls skip the lookup. Strings and maps built for arguments are
 * temporary local references that the wrapper deletes after the call. Java objects that already
 * have managed peers are passed by their existing handle and are not deleted here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Org.Htmlcleaner {
	/// <summary>
	/// RegisterAttribute ties this managed type to the Java class name. DoNotGenerateAcw tells the
	/// build not to emit a Java callable wrapper for it, since the Java class it binds already
	/// exists.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("org/htmlcleaner/Utils", DoNotGenerateAcw=true)]
	public class Utils : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI field ID for RESERVED_XML_CHARS. IntPtr.Zero means it has not been looked up
		/// yet, which both the getter and the setter test, so whichever runs first does the lookup.
		/// </summary>
		static IntPtr RESERVED_XML_CHARS_jfieldId;
		[global::Android.Runtime.RegisterAttribute ("RESERVED_XML_CHARS")]
		public static global::System.Collections.IDictionary ReservedXmlChars {
			get {
				// The lookup gives the field's name and its JNI type Ljava/util/Map;, so the
				// property exchanges the Java static field as a java.util.Map; a field of any
				// other type would not match this lookup.
				if (RESERVED_XML_CHARS_jfieldId == IntPtr.Zero)
					RESERVED_XML_CHARS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESERVED_XML_CHARS", "Ljava/util/Map;");
				// GetStaticObjectField returns a new local reference. Passing TransferLocalRef
				// hands it to JavaDictionary.FromJniHandle, which takes responsibility for
				// releasing it, so the getter does not delete it itself.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RESERVED_XML_CHARS_jfieldId);
				return JavaDictionary.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set  {
				if (RESERVED_XML_CHARS_jfieldId == IntPtr.Zero)
					RESERVED_XML_CHARS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RESERVED_XML_CHARS", "Ljava/util/Map;");
				// ToLocalJniHandle turns the managed dictionary into a java.util.Map local
				// reference, so the value matches the field's declared type.
				IntPtr native_value = JavaDictionary.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, RESERVED_XML_CHARS_jfieldId, native_value);
				// The local reference is deleted only after SetStaticField has stored it. The
				// static field then holds its own reference, so releasing this one keeps local
				// references from piling up across repeated sets.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached JNI field ID for VAR_END, shared by the VarEnd getter and setter and resolved by
		/// whichever runs first.
		/// </summary>
		static IntPtr VAR_END_jfieldId;
		[global::Android.Runtime.RegisterAttribute ("VAR_END")]
		public static string VarEnd {
			get {
				if (VAR_END_jfieldId == IntPtr.Zero)
					VAR_END_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VAR_END", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VAR_END_jfieldId);
				// GetString copies the Java string into a managed string and, because of
				// TransferLocalRef, releases the local reference that GetStaticObjectField
				// returned.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (VAR_END_jfieldId == IntPtr.Zero)
					VAR_END_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VAR_END", "Ljava/lang/String;");
				// NewString creates a Java string local reference for the value. It is deleted
				// right after the store because the static field keeps its own reference.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, VAR_END_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached JNI field ID for VAR_START. VarStart uses the same lookup, read and write steps
		/// as VarEnd.
		/// </summary>
		static IntPtr VAR_START_jfieldId;
		[global::Android.Runtime.RegisterAttribute ("VAR_START")]
		public static string VarStart {
			get {
				if (VAR_START_jfieldId == IntPtr.Zero)
					VAR_START_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VAR_START", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VAR_START_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (VAR_START_jfieldId == IntPtr.Zero)
					VAR_START_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VAR_START", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, VAR_START_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// JNIEnv.FindClass resolves the Java class by name and stores the handle in
		/// java_class_handle through the ref parameter. The first access does the lookup and later
		/// accesses reuse the stored handle. Every field, constructor and static method lookup in
		/// this type goes through this property.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/Utils", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class this binding covers to the Java.Lang.Object base, which uses it
		/// when it needs the binding's own class rather than that of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Returns typeof(Utils) rather than GetType(), so a managed subclass still reports this
		/// binding type as the threshold.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Utils); }
		}

		/// <summary>
		/// Holds the class handle filled in by class_ref. It is IntPtr.Zero until the first access
		/// to class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps an existing Java object handle. transfer says whether this wrapper takes ownership
		/// of the reference, for example when the runtime builds a managed peer for a Java object
		/// it received.
		/// </summary>
		protected Utils (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI method ID of the no-argument Java constructor. Only construction of exactly
		/// Utils uses it.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/constructor[@name='Utils' and count(parameter)=0]"
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe Utils ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached to this wrapper, for
			// example when the Java side created the instance first. The constructor therefore
			// returns without making a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass type with
			// signature ()V, so the Java class matching that subclass is instantiated rather than
			// plain org/htmlcleaner/Utils. Creation is split into Start and Finish so the handle
			// is bound to this wrapper before the Java constructor runs.
			if (GetType () != typeof (Utils)) {
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Only the exact Utils type reaches this point. The constructor ID is fetched once.
			// The object is then allocated against class_ref, SetHandle takes over the local
			// reference, and FinishCreateInstance runs <init> on it.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Cached method ID for the static Java escapeXml. The lookup uses the full JNI signature,
		/// so it matches only the overload taking a String, a CleanerProperties and a boolean.
		/// </summary>
		static IntPtr id_escapeXml_Ljava_lang_String_Lorg_htmlcleaner_CleanerProperties_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='escapeXml' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.htmlcleaner.CleanerProperties'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.RegisterAttribute ("escapeXml", "(Ljava/lang/String;Lorg/htmlcleaner/CleanerProperties;Z)Ljava/lang/String;", "")]
		public unsafe static string EscapeXml (string p0, global::Org.Htmlcleaner.CleanerProperties p1, bool p2)
		{
			if (id_escapeXml_Ljava_lang_String_Lorg_htmlcleaner_CleanerProperties_Z == IntPtr.Zero)
				id_escapeXml_Ljava_lang_String_Lorg_htmlcleaner_CleanerProperties_Z = JNIEnv.GetStaticMethodID (class_ref, "escapeXml", "(Ljava/lang/String;Lorg/htmlcleaner/CleanerProperties;Z)Ljava/lang/String;");
			// Only the string argument needs a new local reference. p1 already has a Java object
			// behind it, so JValue passes its handle, and p2 travels as a JNI boolean; that is why
			// native_p0 is the only reference deleted afterwards.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The returned Java string is converted by GetString with TransferLocalRef, which also
			// releases its local reference.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_escapeXml_Ljava_lang_String_Lorg_htmlcleaner_CleanerProperties_Z, new JValue (native_p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			// native_p0 is deleted after the call rather than before, since the Java method reads
			// it during CallStaticObjectMethod.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_evaluateTemplate_Ljava_lang_String_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='evaluateTemplate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map']]"
		[global::Android.Runtime.RegisterAttribute ("evaluateTemplate", "(Ljava/lang/String;Ljava/util/Map;)Ljava/lang/String;", "")]
		public unsafe static string EvaluateTemplate (string p0, global::System.Collections.IDictionary p1)
		{
			if (id_evaluateTemplate_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_evaluateTemplate_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetStaticMethodID (class_ref, "evaluateTemplate", "(Ljava/lang/String;Ljava/util/Map;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The dictionary becomes a java.util.Map local reference matching the method
			// signature. Both it and the string reference are deleted once the result string has
			// been converted.
			IntPtr native_p1 = JavaDictionary.ToLocalJniHandle (p1);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_evaluateTemplate_Ljava_lang_String_Ljava_util_Map_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static IntPtr id_fullUrl_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='fullUrl' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("fullUrl", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string FullUrl (string p0, string p1)
		{
			if (id_fullUrl_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_fullUrl_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fullUrl", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
			// Each string gets its own temporary local reference. Both are released after the
			// returned string has been converted.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_fullUrl_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static IntPtr id_getCharsetFromContent_Ljava_net_URL_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='getCharsetFromContent' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[global::Android.Runtime.RegisterAttribute ("getCharsetFromContent", "(Ljava/net/URL;)Ljava/lang/String;", "")]
		public unsafe static string GetCharsetFromContent (global::Java.Net.URL p0)
		{
			if (id_getCharsetFromContent_Ljava_net_URL_ == IntPtr.Zero)
				id_getCharsetFromContent_Ljava_net_URL_ = JNIEnv.GetStaticMethodID (class_ref, "getCharsetFromContent", "(Ljava/net/URL;)Ljava/lang/String;");
			// The URL is passed by its existing handle, so no argument reference is created or
			// deleted. Only the returned string's local reference is released, by GetString.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getCharsetFromContent_Ljava_net_URL_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static IntPtr id_getCharsetFromContentTypeString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='getCharsetFromContentTypeString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("getCharsetFromContentTypeString", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string GetCharsetFromContentTypeString (string p0)
		{
			if (id_getCharsetFromContentTypeString_Ljava_lang_String_ == IntPtr.Zero)
				id_getCharsetFromContentTypeString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getCharsetFromContentTypeString", "(Ljava/lang/String;)Ljava/lang/String;");
			// One string goes in as a temporary local reference and one comes out through
			// GetString with TransferLocalRef.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getCharsetFromContentTypeString_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getXmlNSPrefix_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='getXmlNSPrefix' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("getXmlNSPrefix", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string GetXmlNSPrefix (string p0)
		{
			if (id_getXmlNSPrefix_Ljava_lang_String_ == IntPtr.Zero)
				id_getXmlNSPrefix_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getXmlNSPrefix", "(Ljava/lang/String;)Ljava/lang/String;");
			// Same marshalling as GetCharsetFromContentTypeString; only the Java method name
			// differs.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getXmlNSPrefix_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getXmlName_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='getXmlName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("getXmlName", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string GetXmlName (string p0)
		{
			if (id_getXmlName_Ljava_lang_String_ == IntPtr.Zero)
				id_getXmlName_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getXmlName", "(Ljava/lang/String;)Ljava/lang/String;");
			// Same single-string marshalling as GetXmlNSPrefix, calling the Java getXmlName
			// instead.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getXmlName_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_isEmptyString_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='isEmptyString' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.RegisterAttribute ("isEmptyString", "(Ljava/lang/Object;)Z", "")]
		public unsafe static bool IsEmptyString (global::Java.Lang.Object p0)
		{
			if (id_isEmptyString_Ljava_lang_Object_ == IntPtr.Zero)
				id_isEmptyString_Ljava_lang_Object_ = JNIEnv.GetStaticMethodID (class_ref, "isEmptyString", "(Ljava/lang/Object;)Z");
			// The Java.Lang.Object argument goes by its handle, and CallStaticBooleanMethod
			// returns the result by value. This wrapper therefore creates and frees no JNI
			// references.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isEmptyString_Ljava_lang_Object_, new JValue (p0));
			return __ret;
		}

		static IntPtr id_isFullUrl_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='isFullUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("isFullUrl", "(Ljava/lang/String;)Z", "")]
		public unsafe static bool IsFullUrl (string p0)
		{
			if (id_isFullUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_isFullUrl_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "isFullUrl", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// A boolean result needs no release, so only the temporary string argument is deleted.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isFullUrl_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_isHexadecimalDigit_C;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='isHexadecimalDigit' and count(parameter)=1 and parameter[1][@type='char']]"
		[global::Android.Runtime.RegisterAttribute ("isHexadecimalDigit", "(C)Z", "")]
		public unsafe static bool IsHexadecimalDigit (char p0)
		{
			if (id_isHexadecimalDigit_C == IntPtr.Zero)
				id_isHexadecimalDigit_C = JNIEnv.GetStaticMethodID (class_ref, "isHexadecimalDigit", "(C)Z");
			// The char is placed in a JValue as a 16-bit JNI char to match the (C)Z signature. No
			// references are involved.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isHexadecimalDigit_C, new JValue (p0));
			return __ret;
		}

		static IntPtr id_isIdentifierHelperChar_C;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='isIdentifierHelperChar' and count(parameter)=1 and parameter[1][@type='char']]"
		[global::Android.Runtime.RegisterAttribute ("isIdentifierHelperChar", "(C)Z", "")]
		public unsafe static bool IsIdentifierHelperChar (char p0)
		{
			if (id_isIdentifierHelperChar_C == IntPtr.Zero)
				id_isIdentifierHelperChar_C = JNIEnv.GetStaticMethodID (class_ref, "isIdentifierHelperChar", "(C)Z");
			// Same (C)Z call shape as IsHexadecimalDigit; only the Java method name differs.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isIdentifierHelperChar_C, new JValue (p0));
			return __ret;
		}

		static IntPtr id_isReservedXmlChar_C;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='isReservedXmlChar' and count(parameter)=1 and parameter[1][@type='char']]"
		[global::Android.Runtime.RegisterAttribute ("isReservedXmlChar", "(C)Z", "")]
		public unsafe static bool IsReservedXmlChar (char p0)
		{
			if (id_isReservedXmlChar_C == IntPtr.Zero)
				id_isReservedXmlChar_C = JNIEnv.GetStaticMethodID (class_ref, "isReservedXmlChar", "(C)Z");
			// Same (C)Z call shape again, this time calling the Java isReservedXmlChar.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isReservedXmlChar_C, new JValue (p0));
			return __ret;
		}

		static IntPtr id_isValidInt_Ljava_lang_String_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='isValidInt' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.RegisterAttribute ("isValidInt", "(Ljava/lang/String;I)Z", "")]
		public unsafe static bool IsValidInt (string p0, int p1)
		{
			if (id_isValidInt_Ljava_lang_String_I == IntPtr.Zero)
				id_isValidInt_Ljava_lang_String_I = JNIEnv.GetStaticMethodID (class_ref, "isValidInt", "(Ljava/lang/String;I)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The int travels by value as a JNI int next to the string's temporary local
			// reference, matching the (Ljava/lang/String;I)Z signature; argument order must follow
			// that signature.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isValidInt_Ljava_lang_String_I, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_isValidXmlChar_C;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='isValidXmlChar' and count(parameter)=1 and parameter[1][@type='char']]"
		[global::Android.Runtime.RegisterAttribute ("isValidXmlChar", "(C)Z", "")]
		public unsafe static bool IsValidXmlChar (char p0)
		{
			if (id_isValidXmlChar_C == IntPtr.Zero)
				id_isValidXmlChar_C = JNIEnv.GetStaticMethodID (class_ref, "isValidXmlChar", "(C)Z");
			// Another (C)Z call; the char is passed by value and the boolean comes straight back.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isValidXmlChar_C, new JValue (p0));
			return __ret;
		}

		static IntPtr id_isValidXmlIdentifier_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='isValidXmlIdentifier' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("isValidXmlIdentifier", "(Ljava/lang/String;)Z", "")]
		public unsafe static bool IsValidXmlIdentifier (string p0)
		{
			if (id_isValidXmlIdentifier_Ljava_lang_String_ == IntPtr.Zero)
				id_isValidXmlIdentifier_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "isValidXmlIdentifier", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Only the string argument needs a temporary local reference, which is deleted once
			// the boolean result is in hand.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isValidXmlIdentifier_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_isWhitespaceString_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='isWhitespaceString' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.RegisterAttribute ("isWhitespaceString", "(Ljava/lang/Object;)Z", "")]
		public unsafe static bool IsWhitespaceString (global::Java.Lang.Object p0)
		{
			if (id_isWhitespaceString_Ljava_lang_Object_ == IntPtr.Zero)
				id_isWhitespaceString_Ljava_lang_Object_ = JNIEnv.GetStaticMethodID (class_ref, "isWhitespaceString", "(Ljava/lang/Object;)Z");
			// Passes the object by its existing handle, as IsEmptyString does, so nothing is
			// released here.
			bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isWhitespaceString_Ljava_lang_Object_, new JValue (p0));
			return __ret;
		}

		static IntPtr id_ltrim_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='ltrim' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("ltrim", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string Ltrim (string p0)
		{
			if (id_ltrim_Ljava_lang_String_ == IntPtr.Zero)
				id_ltrim_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "ltrim", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// One string goes in through a temporary local reference and one comes out through
			// GetString. Rtrim below follows the same steps.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_ltrim_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_rtrim_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='rtrim' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("rtrim", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string Rtrim (string p0)
		{
			if (id_rtrim_Ljava_lang_String_ == IntPtr.Zero)
				id_rtrim_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "rtrim", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Same marshalling as Ltrim, calling the Java rtrim.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_rtrim_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_tokenize_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='tokenize' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("tokenize", "(Ljava/lang/String;Ljava/lang/String;)[Ljava/lang/String;", "")]
		public unsafe static string[] Tokenize (string p0, string p1)
		{
			if (id_tokenize_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_tokenize_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "tokenize", "(Ljava/lang/String;Ljava/lang/String;)[Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The Java method returns a String[]. JNIEnv.GetArray, asked for string elements,
			// builds the managed array that the cast expects, and TransferLocalRef releases the
			// Java array's local reference.
			string[] __ret = (string[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_tokenize_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef, typeof (string));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static IntPtr id_updateTagTransformations_Lorg_htmlcleaner_CleanerTransformations_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='Utils']/method[@name='updateTagTransformations' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.CleanerTransformations'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.RegisterAttribute ("updateTagTransformations", "(Lorg/htmlcleaner/CleanerTransformations;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe static void UpdateTagTransformations (global::Org.Htmlcleaner.CleanerTransformations p0, string p1, string p2)
		{
			if (id_updateTagTransformations_Lorg_htmlcleaner_CleanerTransformations_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_updateTagTransformations_Lorg_htmlcleaner_CleanerTransformations_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "updateTagTransformations", "(Lorg/htmlcleaner/CleanerTransformations;Ljava/lang/String;Ljava/lang/String;)V");
			// p0 is passed by its existing handle, so only the two strings become temporary local
			// references.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// The Java method returns void, so there is no result to convert; its only effects are
			// those it has on the objects passed in.
			JNIEnv.CallStaticVoidMethod (class_ref, id_updateTagTransformations_Lorg_htmlcleaner_CleanerTransformations_Ljava_lang_String_Ljava_lang_String_, new JValue (p0), new JValue (native_p1), new JValue (native_p2));
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}

	}
}
