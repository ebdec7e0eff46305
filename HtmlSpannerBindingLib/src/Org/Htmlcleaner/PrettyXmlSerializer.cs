/*
 * Wraps the Java class org.htmlcleaner.PrettyXmlSerializer, a subclass of XmlSerializer, so .NET
 * code can create it, call it and subclass it. Its constructors make the Java peer through JNI; a
 * protected handle constructor adopts a peer that already exists. Serialize and SerializePrettyXml
 * call into Java through method IDs cached on first use. Each is paired with a static n_ callback
 * and a handler getter, so Java calls on a .NET subclass reach its override. The choice between
 * virtual and nonvirtual Java calls depends on whether the runtime type equals ThresholdType.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyXmlSerializer']"
	[global::Android.Runtime.Register ("org/htmlcleaner/PrettyXmlSerializer", DoNotGenerateAcw=true)]
	public class PrettyXmlSerializer : global::Org.Htmlcleaner.XmlSerializer {

		/// <summary>
		/// Filled by FindClass through the ref argument on the first read of class_ref, then
		/// reused.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/PrettyXmlSerializer", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PrettyXmlSerializer); }
		}

		/// <summary>
		/// Adopts an existing Java object handle; no Java constructor runs.
		/// </summary>
		protected PrettyXmlSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor ID cache, used only for exact PrettyXmlSerializer instances.
		/// </summary>
		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyXmlSerializer']/constructor[@name='PrettyXmlSerializer' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.CleanerProperties'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;Ljava/lang/String;)V", "")]
		public PrettyXmlSerializer (global::Org.Htmlcleaner.CleanerProperties p0, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a peer is already attached, construction stops here so no second Java object is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			// Temporary Java string for p1; it is always deleted in the finally block, including
			// when creation throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {

				// A .NET subclass needs a Java peer of its own Java type, so it is created from
				// GetType and the signature instead of this class's constructor ID.
				if (GetType () != typeof (PrettyXmlSerializer)) {
					// The object is allocated first and bound to this wrapper through SetHandle,
					// and only then does FinishCreateInstance run the Java constructor.
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;Ljava/lang/String;)V", new JValue (p0), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;Ljava/lang/String;)V", new JValue (p0), new JValue (native_p1));
					return;
				}
				// The constructor ID is looked up lazily and cached for later instances.
				if (id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_, new JValue (p0), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyXmlSerializer']/constructor[@name='PrettyXmlSerializer' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.CleanerProperties']]"
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
		public PrettyXmlSerializer (global::Org.Htmlcleaner.CleanerProperties p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the two-argument constructor; with no string to convert, no
			// cleanup is needed.
			if (Handle != IntPtr.Zero)
				return;

			// The subclass path creates the Java peer from the runtime type.
			if (GetType () != typeof (PrettyXmlSerializer)) {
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
		/// Delegate given to the runtime for Java calls to serialize on a .NET subclass; it is
		/// created on first request and cached.
		/// </summary>
		static Delegate cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
		static Delegate GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler ()
		{
			if (cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == null)
				cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_);
			return cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
		}

		/// <summary>
		/// Wraps the Java-owned handles without taking ownership, then calls the virtual Serialize
		/// so any .NET override runs.
		/// </summary>
		static void n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.PrettyXmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.PrettyXmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Serialize (p0, p1);
		}

#pragma warning disable 0169
		/// <summary>
		/// Static method ID shared by all instances, resolved on the first Serialize call.
		/// </summary>
		static IntPtr id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyXmlSerializer']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer']]"
		[Register ("serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler")]
		protected override void Serialize (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1)
		{
			if (id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == IntPtr.Zero)
				id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V");

			// A .NET subclass calling base would loop back into its override under virtual
			// dispatch. The nonvirtual call runs PrettyXmlSerializer's Java implementation
			// directly and looks up its method ID on each call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V"), new JValue (p0), new JValue (p1));
		}

		static Delegate cb_serializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I;
		static Delegate GetSerializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IHandler ()
		{
			if (cb_serializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I == null)
				cb_serializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_SerializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I);
			return cb_serializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I;
		}

		/// <summary>
		/// The int argument arrives as a plain value and is passed through unchanged; only the node
		/// and writer handles are wrapped.
		/// </summary>
		static void n_SerializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::Org.Htmlcleaner.PrettyXmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.PrettyXmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SerializePrettyXml (p0, p1, p2);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached on the first SerializePrettyXml call from .NET.
		/// </summary>
		static IntPtr id_serializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I;
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='PrettyXmlSerializer']/method[@name='serializePrettyXml' and count(parameter)=3 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer'] and parameter[3][@type='int']]"
		[Register ("serializePrettyXml", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;I)V", "GetSerializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_IHandler")]
		protected virtual void SerializePrettyXml (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1, int p2)
		{
			if (id_serializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I == IntPtr.Zero)
				id_serializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I = JNIEnv.GetMethodID (class_ref, "serializePrettyXml", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;I)V");

			// Same rule as Serialize: a virtual Java call when the runtime type is exactly
			// PrettyXmlSerializer, otherwise a nonvirtual call bound to ThresholdClass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_serializePrettyXml_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_I, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serializePrettyXml", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;I)V"), new JValue (p0), new JValue (p1), new JValue (p2));
		}

	}
}
