/*
 * Wraps the Java CompactXmlSerializer so managed code can build one from a CleanerProperties and
 * run its serialize method through JNI. Construction finds the Java class, creates the Java object
 * and binds its handle to this peer. Serialize calls go to Java. Java reaches managed overrides
 * through the handler getter named in the Register attribute and the static n_ callback. The class
 * handle, constructor ID, delegate and method ID are static, so every instance shares them.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CompactXmlSerializer']"
[global::Android.Runtime.Register ("org/htmlcleaner/CompactXmlSerializer", DoNotGenerateAcw=true)]
public class CompactXmlSerializer : global::Org.Htmlcleaner.XmlSerializer {
	/// <summary>
	/// JNIEnv.FindClass fills this on the first read of class_ref, and later reads reuse the stored
	/// handle.
	/// </summary>
	internal new static IntPtr java_class_handle;
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("org/htmlcleaner/CompactXmlSerializer", ref java_class_handle);
		}
	}

	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (CompactXmlSerializer); }
	}

	/// <summary>
	/// The runtime uses this to wrap an existing Java object; transfer says whether the wrapper
	/// takes over the given reference.
	/// </summary>
	protected CompactXmlSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CompactXmlSerializer']/constructor[@name='CompactXmlSerializer' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.CleanerProperties']]"
	[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
	public unsafe CompactXmlSerializer (global::Org.Htmlcleaner.CleanerProperties p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A nonzero handle means a Java object already backs this peer, so returning here avoids
		// creating a second one.
		if (Handle != IntPtr.Zero)
			return;

		// A managed subclass must be instantiated as the Java class registered for its own type,
		// so it is created by signature on GetType() rather than with this class's cached
		// constructor ID.
		if (GetType () != typeof (CompactXmlSerializer)) {
			SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			// Allocation and the constructor call are split so the handle is set before the Java
			// constructor runs; a managed callback during construction can then find this peer.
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

	static Delegate cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
#pragma warning disable 0169
	/// <summary>
	/// The runtime calls this when a managed subclass overrides Serialize; the delegate is built
	/// once and reused.
	/// </summary>
	static Delegate GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler ()
	{
		if (cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == null)
			cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_);
		return cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
	}

	/// <summary>
	/// Turns the raw handles into managed wrappers without taking ownership of them, then makes a
	/// virtual call so any managed override runs.
	/// </summary>
	static void n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		global::Org.Htmlcleaner.CompactXmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CompactXmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.Serialize (p0, p1);
	}
#pragma warning restore 0169

	static IntPtr id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CompactXmlSerializer']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer']]"
	[Register ("serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler")]
	protected override unsafe void Serialize (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1)
	{
		if (id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == IntPtr.Zero)
			id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V");

		// The exact type uses ordinary virtual dispatch. A subclass calls the Java body
		// nonvirtually, because a virtual call would route back into its managed override and loop
		// when that override calls base.Serialize.
		if (GetType () == ThresholdType)
			JNIEnv.CallVoidMethod  (Handle, id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
		else
			JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V"), new JValue (p0), new JValue (p1));
	}

}
}
