/*
 * Wraps two Java handler classes from the net/braremex/htmlspanner/handlers package as managed
 * types derived from TagNodeHandler. Each wrapper looks up its Java class through JNI on first use
 * and keeps the class handle and method IDs in static fields. A wrapper either adopts an existing
 * Java reference or builds a new Java object in its public constructor. Managed calls to
 * HandleTagNode are forwarded to Java's handleTagNode, and Java reaches managed overrides through
 * the static n_ callback, which it finds by way of the getter named in the method's registration
 * attribute.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers {

	[global::Android.Runtime.RegisterAttribute ("net/braremex/htmlspanner/handlers/SubScriptHandler", DoNotGenerateAcw=true)]
	public class SubScriptHandler : global::Net.Braremex.Htmlspanner.TagNodeHandler {
		/// <summary>
		/// Holds the class reference that FindClass fills in on first access of class_ref and
		/// reuses afterwards; `new` hides the base class's field so this wrapper resolves its own
		/// Java class rather than TagNodeHandler's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/SubScriptHandler", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base machinery uses ThresholdClass and ThresholdType to know which Java class and
		/// managed type this wrapper binds; HandleTagNode compares GetType() with ThresholdType to
		/// choose between a virtual and a non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SubScriptHandler); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the base whether this wrapper
		/// takes over the JNI reference or only borrows it.
		/// </summary>
		protected SubScriptHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		static IntPtr id_ctor;
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public SubScriptHandler ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java peer is already attached, so creating another object would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets a Java object of the Java type registered for that
				// subclass, built from GetType(), so Java calls on it can reach the subclass's
				// overrides.
				if (GetType () != typeof (SubScriptHandler)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"),
					           JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The no-argument constructor ID is looked up once and shared by all later
				// constructions; StartCreateInstance allocates the object and SetHandle binds it
				// before FinishCreateInstance runs the Java constructor.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed callback, filled in once by the getter below.
		/// </summary>
		static Delegate cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
#pragma warning disable 0169
		/// <summary>
		/// Named in HandleTagNode's RegisterAttribute; the runtime calls this when a managed
		/// subclass overrides HandleTagNode and needs a native-callable entry point.
		/// JNINativeWrapper.CreateDelegate wraps the callback so managed exceptions are handled at
		/// the JNI boundary.
		/// </summary>
		static Delegate GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler ()
		{
			if (cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == null)
				cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_);
			return cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		}

		/// <summary>
		/// Called from Java: each JNI reference is turned into a managed wrapper with DoNotTransfer
		/// because the references belong to the Java caller, the two ints pass through unchanged,
		/// and the virtual call runs whichever managed override this instance has.
		/// </summary>
		static void n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3, IntPtr native_p4)
		{
			global::Net.Braremex.Htmlspanner.Handlers.SubScriptHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.SubScriptHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.SpanStack p4 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.HandleTagNode (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for handleTagNode on this class, looked up on the first call and reused.
		/// </summary>
		static IntPtr id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		[global::Android.Runtime.RegisterAttribute ("handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V", "GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler")]
		public unsafe override void HandleTagNode (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, int p2, int p3, global::Net.Braremex.Htmlspanner.SpanStack p4)
		{
			if (id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == IntPtr.Zero)
				id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNIEnv.GetMethodID (class_ref, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V");
			// When the instance is exactly this wrapper type, a virtual call lets Java pick the
			// implementation. For a managed subclass, a virtual call would go to its Java peer and
			// back into the managed override, so the non-virtual call fixes the target to this
			// class's Java method; the method ID in that branch is looked up again on every call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

	}

	/// <summary>
	/// Same binding pattern as SubScriptHandler, bound to the Java class SuperScriptHandler; each
	/// member below works the same way with its own cached class handle and method IDs.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("net/braremex/htmlspanner/handlers/SuperScriptHandler", DoNotGenerateAcw=true)]
	public class SuperScriptHandler : global::Net.Braremex.Htmlspanner.TagNodeHandler {
		/// <summary>
		/// Hides the base field so this class caches its own Java class handle, separate from
		/// SubScriptHandler's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/SuperScriptHandler", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SuperScriptHandler); }
		}

		protected SuperScriptHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		static IntPtr id_ctor;
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public SuperScriptHandler ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Nothing more is built when a Java peer is already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Subclasses are created from their own registered Java type so overrides receive
				// Java calls.
				if (GetType () != typeof (SuperScriptHandler)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"),
					           JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the cached native-callable delegate for HandleTagNode overrides, creating it on
		/// first request.
		/// </summary>
		static Delegate GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler ()
		{
			if (cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == null)
				cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_);
			return cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		}

		/// <summary>
		/// Converts the borrowed JNI references to wrappers without taking ownership, then
		/// dispatches virtually to the managed override.
		/// </summary>
		static void n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3, IntPtr native_p4)
		{
			global::Net.Braremex.Htmlspanner.Handlers.SuperScriptHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.SuperScriptHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.SpanStack p4 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.HandleTagNode (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		[global::Android.Runtime.RegisterAttribute ("handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V", "GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler")]
		public unsafe override void HandleTagNode (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, int p2, int p3, global::Net.Braremex.Htmlspanner.SpanStack p4)
		{
			if (id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == IntPtr.Zero)
				id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNIEnv.GetMethodID (class_ref, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V");
			// The exact type uses a virtual call; a subclass uses a non-virtual call to this
			// class's Java method so a base call from its override does not loop back into itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

	}
}
