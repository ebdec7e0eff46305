/*
 * Wraps the Java class org.htmlcleaner.PrettyHtmlSerializer, a subclass of HtmlSerializer, so .NET
 * code can create it, call its serializers and subclass it. The public constructors create the
 * Java peer through JNI, and the handle constructor wraps a peer that already exists. Serialize
 * and SerializePrettyHtml work in both directions. Calling them from .NET goes into Java through
 * cached method IDs. Each also has a static n_ callback and a handler getter, so that a Java call
 * on a .NET subclass reaches the .NET override. The class handle, constructor IDs, method IDs and
 * delegates are all cached in static fields the first time they are used.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyHtmlSerializer']"
	[global::Android.Runtime.Register ("org/htmlcleaner/PrettyHtmlSerializer", DoNotGenerateAcw=true)]
	public class PrettyHtmlSerializer : global::Org.Htmlcleaner.HtmlSerializer {

		/// <summary>
		/// Filled by FindClass through the ref argument, so the class lookup happens only once and
		/// later reads of class_ref reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/PrettyHtmlSerializer", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrettyHtmlSerializer); }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; it creates no new Java instance.
		/// </summary>
		protected PrettyHtmlSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached constructor ID, used only when the object is exactly PrettyHtmlSerializer and not
		/// a .NET subclass.
		/// </summary>
		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyHtmlSerializer']/constructor[@name='PrettyHtmlSerializer' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.CleanerProperties'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;Ljava/lang/String;)V", "")]
		public PrettyHtmlSerializer (global::Org.Htmlcleaner.CleanerProperties p0, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already attached, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// The .NET string becomes a Java string local reference; the finally block frees it
			// whether construction succeeds or throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {

				// For a .NET subclass, the Java peer must be that subclass's own Java type.
				// Creation therefore goes by GetType and the signature, not by this class's cached
				// constructor ID.
				if (GetType () != typeof (PrettyHtmlSerializer)) {
					// StartCreateInstance allocates the Java object, and SetHandle binds it to
					// this wrapper before FinishCreateInstance runs the Java constructor with the
					// same arguments.
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;Ljava/lang/String;)V", new JValue (p0), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;Ljava/lang/String;)V", new JValue (p0), new JValue (native_p1));
					return;
				}
				// The constructor ID is resolved on first use and then reused by every later
				// instance.
				if (id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_, new JValue (p0), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				// Frees only the string reference; p0 stays owned by its own wrapper.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyHtmlSerializer']/constructor[@name='PrettyHtmlSerializer' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.CleanerProperties']]"
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
		public PrettyHtmlSerializer (global::Org.Htmlcleaner.CleanerProperties p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same check as the two-argument constructor; no temporary Java string is needed here,
			// so there is no try/finally.
			if (Handle != IntPtr.Zero)
				return;

			// A .NET subclass gets a peer of its own Java type, created from its runtime type and
			// the signature.
			if (GetType () != typeof (PrettyHtmlSerializer)) {
				SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0));
				return;
			}
			if (id_ctor_Lorg_htmlcleaner_CleanerProperties_ == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_CleanerProperties_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0));
		}

		/// <summary>
		/// Delegate handed to the runtime when Java calls serialize on a .NET subclass; it is built
		/// lazily and cached.
		/// </summary>
		static Delegate cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
		static Delegate GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler ()
		{
			if (cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == null)
				cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_);
			return cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
		}

		/// <summary>
		/// Java-to-.NET entry point: it wraps the JNI handles without taking ownership and then
		/// calls the virtual Serialize, so a .NET override runs.
		/// </summary>
		static void n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.PrettyHtmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.PrettyHtmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Serialize (p0, p1);
		}

#pragma warning disable 0169
		/// <summary>
		/// Method ID cache shared by all instances, resolved on the first Serialize call.
		/// </summary>
		static IntPtr id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyHtmlSerializer']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer']]"
		[Register ("serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler")]
		protected override void Serialize (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1)
		{
			if (id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == IntPtr.Zero)
				id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V");

			// Only an exact PrettyHtmlSerializer uses a virtual Java call. For a .NET subclass
			// whose override calls base, a virtual call would dispatch back into the override
			// through n_Serialize. The nonvirtual call runs PrettyHtmlSerializer's own Java
			// implementation instead, and in that branch the method ID is looked up on every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V"), new JValue (p0), new JValue (p1));
		}

		static Delegate cb_serializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ;
		static Delegate GetSerializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZHandler ()
		{
			if (cb_serializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ == null)
				cb_serializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, bool, bool>) n_SerializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ);
			return cb_serializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ;
		}

		/// <summary>
		/// The int and the two booleans come through JNI as plain values and are passed on
		/// unchanged; only the two object handles need wrapping.
		/// </summary>
		static void n_SerializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, bool p3, bool p4)
		{
			global::Org.Htmlcleaner.PrettyHtmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.PrettyHtmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SerializePrettyHtml (p0, p1, p2, p3, p4);
		}

#pragma warning disable 0169
		static IntPtr id_serializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyHtmlSerializer']/method[@name='serializePrettyHtml' and count(parameter)=5 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean']]"
		[Register ("serializePrettyHtml", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;IZZ)V", "GetSerializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZHandler")]
		protected virtual void SerializePrettyHtml (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1, int p2, bool p3, bool p4)
		{
			// Resolved once against this class and cached statically, like the serialize ID.
			if (id_serializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ == IntPtr.Zero)
				id_serializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ = JNIEnv.GetMethodID (class_ref, "serializePrettyHtml", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;IZZ)V");

			// Same dispatch rule as Serialize: a virtual call for the exact type, a nonvirtual
			// call pinned to ThresholdClass otherwise.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_serializePrettyHtml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IZZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serializePrettyHtml", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;IZZ)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

	}
}
