/*
 * Binds the Java class net/braremex/htmlspanner/TextUtil. Its one bound method,
 * ReplaceHtmlEntities, is static: it converts the managed string into a Java string, calls the
 * static Java method, and converts the result back. The class reference and method ID are cached
 * in static fields on first use.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='TextUtil']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/TextUtil", DoNotGenerateAcw=true)]
	public class TextUtil : global::Java.Lang.Object
	{
		/// <summary>
		/// The cached class reference that class_ref fills in on first use.
		/// </summary>
		static IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/TextUtil", ref java_class_handle);
			}
		}
		/// <summary>
		/// The Threshold members say whether this object is exactly TextUtil or a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		protected override global::System.Type ThresholdType {
			get { return typeof (TextUtil); }
		}
		protected TextUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='TextUtil']/constructor[@name='TextUtil' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public TextUtil ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means the Java object is already built, so the constructor
			// returns early.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass is built from its own generated Java type; the exact type uses
			// the cached constructor ID.
			if (GetType () != typeof (TextUtil)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_replaceHtmlEntities_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='TextUtil']/method[@name='replaceHtmlEntities' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("replaceHtmlEntities", "(Ljava/lang/String;Z)Ljava/lang/String;", "")]
		public static string ReplaceHtmlEntities (string p0, bool p1)
		{
			// Static method ID, looked up once and reused by every call.
			if (id_replaceHtmlEntities_Ljava_lang_String_Z == IntPtr.Zero)
				id_replaceHtmlEntities_Ljava_lang_String_Z = JNIEnv.GetStaticMethodID (class_ref, "replaceHtmlEntities", "(Ljava/lang/String;Z)Ljava/lang/String;");
			// A local Java string reference that this method owns and deletes after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// GetString copies the returned Java string into a managed one and takes over the
			// returned local reference.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_replaceHtmlEntities_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
