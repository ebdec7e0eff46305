/*
 * Wraps the Java ContentNode, a node that holds text, so managed code can create one from a
 * string. It can read that text as a Java StringBuilder and serialize the node with a Serializer
 * and a Writer. The constructor converts the string to a Java reference once and uses it for
 * either creation path before freeing it. The Content getter and Serialize dispatch virtually for
 * the exact type and nonvirtually for managed subclasses. Java reaches overrides of both through
 * the handler getters and static n_ callbacks. The class handle, method IDs and delegates are
 * static and shared by all instances.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ContentNode']"
[global::Android.Runtime.Register ("org/htmlcleaner/ContentNode", DoNotGenerateAcw=true)]
public class ContentNode : global::Java.Lang.Object, global::Org.Htmlcleaner.IBaseToken, global::Org.Htmlcleaner.IHtmlNode {
	/// <summary>
	/// class_ref fills this on first use, and FindClass reuses it afterwards.
	/// </summary>
	internal new static IntPtr java_class_handle;
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("org/htmlcleaner/ContentNode", ref java_class_handle);
		}
	}

	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (ContentNode); }
	}

	/// <summary>
	/// The runtime uses this to wrap an existing Java ContentNode, and transfer says whether the
	/// given reference is taken over.
	/// </summary>
	protected ContentNode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	static IntPtr id_ctor_Ljava_lang_String_;
	// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ContentNode']/constructor[@name='ContentNode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register (".ctor", "(Ljava/lang/String;)V", "")]
	public unsafe ContentNode (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Nonzero means a Java object already backs this peer, so the string is never converted
		// and nothing leaks.
		if (Handle != IntPtr.Zero)
			return;

		// Made before the branch because both creation paths pass the same Java string to
		// allocation and to the constructor call.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		// A managed subclass is created as its own registered Java class, looked up by signature.
		// The exact type uses the cached constructor ID.
		if (GetType () != typeof (ContentNode)) {
			SetHandle (
					JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
		} else {
			if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
		}
		// Freed only after FinishCreateInstance in either branch, because the Java constructor
		// still reads the string until then.
		JNIEnv.DeleteLocalRef (native_p0);
	}

	static Delegate cb_getContent;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute on the Content getter and used when a subclass overrides
	/// Content; built once.
	/// </summary>
	static Delegate GetGetContentHandler ()
	{
		if (cb_getContent == null)
			cb_getContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContent);
		return cb_getContent;
	}

	/// <summary>
	/// Wraps the receiver and returns the override's StringBuilder to Java as a new local reference
	/// that Java then owns.
	/// </summary>
	static IntPtr n_GetContent (IntPtr jnienv, IntPtr native__this)
	{
		global::Org.Htmlcleaner.ContentNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.ContentNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.Content);
	}
#pragma warning restore 0169

	static IntPtr id_getContent;
	public virtual global::Java.Lang.StringBuilder Content {
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ContentNode']/method[@name='getContent' and count(parameter)=0]"
		[Register ("getContent", "()Ljava/lang/StringBuilder;", "GetGetContentHandler")]
		get {
			if (id_getContent == IntPtr.Zero)
				id_getContent = JNIEnv.GetMethodID (class_ref, "getContent", "()Ljava/lang/StringBuilder;");
			// The returned local reference passes to the managed wrapper through TransferLocalRef.
			// A subclass calls the Java getter nonvirtually, looking up that ID on each call, so a
			// base call from an override does not loop.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuilder> (JNIEnv.CallObjectMethod  (Handle, id_getContent), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Java.Lang.StringBuilder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContent", "()Ljava/lang/StringBuilder;")), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
#pragma warning disable 0169
	/// <summary>
	/// Bound when a managed subclass overrides Serialize, so Java serialize calls on this node
	/// reach managed code.
	/// </summary>
	static Delegate GetSerialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_Handler ()
	{
		if (cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ == null)
			cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_);
		return cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
	}

	/// <summary>
	/// Wraps the receiver, serializer and writer without taking ownership, then calls the virtual
	/// Serialize.
	/// </summary>
	static void n_Serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		global::Org.Htmlcleaner.ContentNode __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.ContentNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Org.Htmlcleaner.Serializer p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.Serializer> (native_p0, JniHandleOwnership.DoNotTransfer);
		global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.Serialize (p0, p1);
	}
#pragma warning restore 0169

	static IntPtr id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
	// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='ContentNode']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.Serializer'] and parameter[2][@type='java.io.Writer']]"
	[Register ("serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_Handler")]
	public virtual unsafe void Serialize (global::Org.Htmlcleaner.Serializer p0, global::Java.IO.Writer p1)
	{
		if (id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ == IntPtr.Zero)
			id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V");

		// The exact type dispatches virtually. A subclass calls the Java body nonvirtually so that
		// base.Serialize inside an override does not re-enter that override.
		if (GetType () == ThresholdType)
			JNIEnv.CallVoidMethod  (Handle, id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
		else
			JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V"), new JValue (p0), new JValue (p1));
	}

}
}
