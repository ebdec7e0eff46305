/*
 * Wraps the Java class org.htmlcleaner.BrowserCompactXmlSerializer so managed code can create and
 * use it through JNI. The constructors build or adopt the Java object, and JNI class and method
 * IDs are cached in static fields on first use. Managed calls to Serialize go to the Java
 * implementation. Java calls to serialize come back through a registered delegate into the managed
 * Serialize, so a managed subclass can override it.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='BrowserCompactXmlSerializer']"
	[global::Android.Runtime.Register ("org/htmlcleaner/BrowserCompactXmlSerializer", DoNotGenerateAcw=true)]
	public class BrowserCompactXmlSerializer : global::Org.Htmlcleaner.XmlSerializer {
		/// <summary>
		/// Starts as zero; FindClass fills it on the first class_ref access, and every instance
		/// shares it.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/BrowserCompactXmlSerializer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Serialize compares against ThresholdClass and ThresholdType to decide whether the call
		/// may dispatch virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BrowserCompactXmlSerializer); }
		}

		/// <summary>
		/// Adopts an existing Java reference; the transfer value tells the base wrapper whether it
		/// now owns that reference.
		/// </summary>
		protected BrowserCompactXmlSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='BrowserCompactXmlSerializer']/constructor[@name='BrowserCompactXmlSerializer' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.CleanerProperties']]"
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
		public BrowserCompactXmlSerializer (global::Org.Htmlcleaner.CleanerProperties p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle may already be set, for example when the object is being wrapped for an
			// existing Java instance, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java instance is built from the subclass's own type, so
			// Java sees that type and can call its overrides.
			if (GetType () != typeof (BrowserCompactXmlSerializer)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0));
				return;
			}

			if (id_ctor_Lorg_htmlcleaner_CleanerProperties_ == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_CleanerProperties_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/CleanerProperties;)V");
			// TransferLocalRef hands the new local reference to this wrapper, and
			// FinishCreateInstance then runs the Java constructor.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_CleanerProperties_, new JValue (p0));
		}

		/// <summary>
		/// Created once by the handler method below and reused afterwards.
		/// </summary>
		static Delegate cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
#pragma warning disable 0169
		static Delegate GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler ()
		{
			if (cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == null)
				cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_);
			return cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
		}

		/// <summary>
		/// Converts the raw JNI handles into managed wrappers without taking ownership, then calls
		/// the managed Serialize, which may be an override.
		/// </summary>
		static void n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.BrowserCompactXmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.BrowserCompactXmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Serialize (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='BrowserCompactXmlSerializer']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer']]"
		[Register ("serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler")]
		protected override unsafe void Serialize (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1)
		{
			if (id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == IntPtr.Zero)
				id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V");


			// The exact type is called virtually. A subclass instead calls the Java method
			// non-virtually, so a base call from an override does not dispatch back into that
			// override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V"), new JValue (p0), new JValue (p1));
		}

	}
}
