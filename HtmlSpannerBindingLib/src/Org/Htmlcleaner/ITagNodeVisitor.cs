/*
 * Binds the Java interface org.htmlcleaner.TagNodeVisitor to .NET in both directions.
 * ITagNodeVisitor is what .NET code implements: when Java calls visit on such an object, the
 * handler getter named in its Register attribute supplies a delegate to the static n_ method,
 * which wraps the raw JNI handles and forwards to Visit. ITagNodeVisitorInvoker covers the other
 * direction. It wraps a Java visitor handed to .NET, checks its class, keeps a global reference to
 * that object's class, and forwards Visit through JNI.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.htmlcleaner']/interface[@name='TagNodeVisitor']"
	[Register ("org/htmlcleaner/TagNodeVisitor", "", "Org.Htmlcleaner.ITagNodeVisitorInvoker")]
	public partial interface ITagNodeVisitor : IJavaObject {

		[Register ("visit", "(Lorg/htmlcleaner/TagNode;Lorg/htmlcleaner/HtmlNode;)Z", "GetVisit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_Handler:Org.Htmlcleaner.ITagNodeVisitorInvoker, HtmlSpannerBindingLib")]
		bool Visit (global::Org.Htmlcleaner.TagNode p0, global::Org.Htmlcleaner.IHtmlNode p1);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.htmlcleaner']/interface[@name='TagNodeVisitor']"
	[Android.Runtime.RegisterAttribute ("org/htmlcleaner/TagNodeVisitor", DoNotGenerateAcw=true)]
	internal class ITagNodeVisitorInvoker : Java.Lang.Object, ITagNodeVisitor {

		/// <summary>
		/// Looked up once when the type is initialized; only Validate uses it, to check that
		/// incoming handles really implement the Java interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("org/htmlcleaner/TagNodeVisitor");

		/// <summary>
		/// Global reference to the wrapped object's own runtime class, owned by this invoker and
		/// released in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static ITagNodeVisitor GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<ITagNodeVisitor> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs inside the base-constructor argument, so a handle of the wrong Java
			// type throws before the wrapper takes ownership of it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "org.htmlcleaner.TagNodeVisitor"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Resetting to zero after deleting makes a repeated Dispose skip the delete instead of
			// freeing the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITagNodeVisitorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that dies with the current JNI frame, so it
			// is promoted to a global one and the local one freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ITagNodeVisitorInvoker); }
		}

		static Delegate cb_visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_;
		static Delegate GetVisit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_Handler ()
		{
			// The delegate is built on first request and then reused; JNINativeWrapper wraps the
			// method so managed exceptions are handled at the JNI boundary.
			if (cb_visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_ == null)
				cb_visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_);
			return cb_visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_;
		}

		static bool n_Visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer: these handles belong to the Java caller, so the wrappers must not
			// delete them.
			global::Org.Htmlcleaner.ITagNodeVisitor __this = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.ITagNodeVisitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.IHtmlNode p1 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.IHtmlNode> (native_p1, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Visit (p0, p1);
			return __ret;
		}
#pragma warning disable 0169
		IntPtr id_visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_;
#pragma warning restore 0169
		public bool Visit (Org.Htmlcleaner.TagNode p0, Org.Htmlcleaner.IHtmlNode p1)
		{
			// The method ID is resolved against the object's concrete class on the first call and
			// cached in this instance's field, not shared across instances.
			if (id_visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_ == IntPtr.Zero)
				id_visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_ = JNIEnv.GetMethodID (class_ref, "visit", "(Lorg/htmlcleaner/TagNode;Lorg/htmlcleaner/HtmlNode;)Z");
			bool __rm = JNIEnv.CallBooleanMethod(((global::Java.Lang.Object) this).Handle, id_visit_Lorg_htmlcleaner_TagNode_Lorg_htmlcleaner_HtmlNode_, new JValue (p0), new JValue (p1));
			return __rm;
		}

	}

}
