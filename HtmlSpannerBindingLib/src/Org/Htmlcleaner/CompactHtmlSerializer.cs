/*
 * Exposes the Java org.htmlcleaner.CompactHtmlSerializer class to C# through JNI, and inherits its
 * handle handling from HtmlSerializer. A wrapper is built in one of two ways: it wraps an existing
 * Java reference, or it creates a new Java object from a CleanerProperties argument. Serialize
 * forwards a TagNode and a Writer to the Java serialize method. The static handler and callback
 * pair lets Java call back into a managed subclass that overrides Serialize. Class and method IDs
 * are looked up once and then cached in static fields.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CompactHtmlSerializer']"
	[global::Android.Runtime.Register ("org/htmlcleaner/CompactHtmlSerializer", DoNotGenerateAcw=true)]
	public class CompactHtmlSerializer : global::Org.Htmlcleaner.HtmlSerializer {

		/// <summary>
		/// Holds the Java class reference after FindClass first fills it through class_ref, and is
		/// reused on later accesses. The new modifier hides the base class's cache, so this wrapper
		/// resolves its own Java class rather than HtmlSerializer's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/CompactHtmlSerializer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the class level where calls stop dispatching
		/// virtually. Serialize compares GetType() with ThresholdType to choose between a virtual
		/// and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CompactHtmlSerializer); }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists. The
		/// transfer argument says whether this wrapper takes ownership of that JNI reference.
		/// </summary>
		protected CompactHtmlSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lorg_htmlcleaner_CleanerProperties_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CompactHtmlSerializer']/constructor[@name='CompactHtmlSerializer' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.CleanerProperties']]"
		[Register (".ctor", "(Lorg/htmlcleaner/CleanerProperties;)V", "")]
		public CompactHtmlSerializer (global::Org.Htmlcleaner.CleanerProperties p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created this object first, so a second
			// Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's own type. It
			// then maps to that subclass's Java peer instead of a plain CompactHtmlSerializer.
			if (GetType () != typeof (CompactHtmlSerializer)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/CleanerProperties;)V", new JValue (p0));
				return;
			}

			// The constructor ID is resolved on the first construction and reused afterwards.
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
		/// Builds the delegate on first request and caches it. The runtime registers it as the
		/// native implementation of serialize when a managed subclass overrides Serialize, and the
		/// Register attribute below names this method as that handler.
		/// </summary>
		static Delegate GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler ()
		{
			if (cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == null)
				cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_);
			return cb_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
		}

		/// <summary>
		/// Called from Java. It turns the raw JNI handles back into managed wrappers without taking
		/// ownership of them, then dispatches to the managed Serialize override.
		/// </summary>
		static void n_Serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Htmlcleaner.CompactHtmlSerializer __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.CompactHtmlSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Writer p1 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Serialize (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CompactHtmlSerializer']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer']]"
		[Register ("serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler")]
		protected override void Serialize (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1)
		{
			if (id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == IntPtr.Zero)
				id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V");
			try {

				// On the exact type, this is a normal virtual Java call. In a subclass, the call
				// is nonvirtual on ThresholdClass, so an override that calls base.Serialize
				// reaches the Java implementation instead of looping back into itself through Java
				// dispatch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

	}
}
