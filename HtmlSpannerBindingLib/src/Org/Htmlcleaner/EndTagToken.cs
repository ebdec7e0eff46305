/*
 * Makes the Java class org.htmlcleaner.EndTagToken, a subtype of TagToken, usable from managed
 * code through JNI. Two constructors create the Java peer, one with no arguments and one with a
 * string. Serialize forwards to the Java serialize(Serializer, Writer) method. Class and method
 * IDs are cached in static fields on first use, and a callback pair lets Java calls to serialize
 * reach a managed override in a subclass.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='EndTagToken']"
	[Register ("org/htmlcleaner/EndTagToken", DoNotGenerateAcw=true)]
	public class EndTagToken : TagToken
	{

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/EndTagToken", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EndTagToken); }
		}

		internal static IntPtr java_class_handle;

		protected EndTagToken (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='EndTagToken']/constructor[@name='EndTagToken' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe EndTagToken () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creation is skipped when the handle is already set, as happens when the Java object
			// exists first and a managed wrapper is attached to it.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass creates its Java peer from GetType() with the "()V" signature.
			// Only EndTagToken itself uses the cached id_ctor of class_ref.
			if (GetType () != typeof (EndTagToken)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='EndTagToken']/constructor[@name='EndTagToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe EndTagToken (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The managed string is copied into a new Java string, held as a local reference for
			// the duration of the constructor call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () != typeof (EndTagToken)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
				// The local string reference is deleted on both paths once the constructor has
				// run, because the Java object keeps its own reference if it needs one.
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the native-callable delegate once and caches it in the static field for later
		/// registrations.
		/// </summary>
		static Delegate GetSerialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_Handler ()
		{
			if (cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ == null)
				cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_);
			return cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
		}

		static void n_Serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// References coming from Java are borrowed, so DoNotTransfer keeps the wrappers from
			// releasing them.
			EndTagToken __this = global::Java.Lang.Object.GetObject<EndTagToken> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Serializer p0 = global::Java.Lang.Object.GetObject<Serializer> (native_p0, JniHandleOwnership.DoNotTransfer);
			Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so a subclass override of Serialize runs when Java calls
			// serialize on its peer.
			__this.Serialize (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
		[Register ("serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_Handler")]
		public override unsafe void Serialize (global::Org.Htmlcleaner.Serializer p0, global::Java.IO.Writer p1)
		{
			if (id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ == IntPtr.Zero)
				id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V");
			// An instance of exactly EndTagToken gets a virtual call. For a subclass, the Java
			// EndTagToken.serialize is called nonvirtually, so base.Serialize from an override
			// does not loop back into managed code.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V"), new JValue (p0), new JValue (p1));
		}

	}
}
