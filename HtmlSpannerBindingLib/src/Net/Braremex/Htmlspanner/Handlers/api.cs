/*
 * Exposes two Java handler classes to managed code over JNI. Each managed object holds a handle to
 * a Java instance, and its constructors, its property and its method calls are forwarded to Java
 * using method IDs that are looked up once and cached in static fields. When Java calls back,
 * static n_ methods recover the managed wrapper and its arguments from raw handles and invoke the
 * overridable members; they are reached through delegates that the Register attributes name.
 * NewLineHandler inherits WrappingHandler's forwarding of getWrappedHandler and handleTagNode, and
 * adds only its own constructor and class lookup.
 */
using System;

using Android.Runtime;
using Android.Text;

using Org.Htmlcleaner;


namespace Net.Braremex.Htmlspanner.Handlers {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='WrappingHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/WrappingHandler", DoNotGenerateAcw=true)]
	public class WrappingHandler : global::Net.Braremex.Htmlspanner.TagNodeHandler
	{
		/// <summary>
		/// Caches the Java class reference, which FindClass fills on first use so later reads skip
		/// the lookup. It hides the base class field of the same name, so each class keeps its own
		/// reference.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/WrappingHandler", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding ends and managed subclasses
		/// begin. The members below compare GetType() with ThresholdType to choose how to call into
		/// Java.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WrappingHandler); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object; transfer says whether the wrapper
		/// takes ownership of the passed reference.
		/// </summary>
		protected WrappingHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the one-argument Java constructor. It is looked up on the first
		/// construction of an exact WrappingHandler and reused after that.
		/// </summary>
		static IntPtr id_ctor_Lnet_braremex_htmlspanner_TagNodeHandler_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='WrappingHandler']/constructor[@name='WrappingHandler' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.TagNodeHandler']]"
		[Register (".ctor", "(Lnet/braremex/htmlspanner/TagNodeHandler;)V", "")]
		public unsafe WrappingHandler (global::Net.Braremex.Htmlspanner.TagNodeHandler p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object already exists for this instance, so no second
			// one is created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs an instance of its own Java peer class, so creation goes by
			// the runtime type and signature instead of this class's cached constructor ID.
			if (GetType () != typeof (WrappingHandler)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lnet/braremex/htmlspanner/TagNodeHandler;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// Completes creation with the same signature and argument once the new handle is
				// stored on this wrapper.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lnet/braremex/htmlspanner/TagNodeHandler;)V", new JValue (p0));
				return;
			}

			if (id_ctor_Lnet_braremex_htmlspanner_TagNodeHandler_ == IntPtr.Zero)
				id_ctor_Lnet_braremex_htmlspanner_TagNodeHandler_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lnet/braremex/htmlspanner/TagNodeHandler;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lnet_braremex_htmlspanner_TagNodeHandler_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lnet_braremex_htmlspanner_TagNodeHandler_, new JValue (p0));
		}

		/// <summary>
		/// Cached delegate that lets Java's getWrappedHandler reach n_GetWrappedHandler. The
		/// Register attribute on WrappedHandler names GetGetWrappedHandlerHandler as the place to
		/// obtain it.
		/// </summary>
		static Delegate cb_getWrappedHandler;
		static Delegate GetGetWrappedHandlerHandler ()
		{
			if (cb_getWrappedHandler == null)
				cb_getWrappedHandler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWrappedHandler);
			return cb_getWrappedHandler;
		}

		/// <summary>
		/// Bridge from Java to managed code. It turns the raw this handle into the managed wrapper
		/// without taking ownership, reads the possibly overridden WrappedHandler, and returns a
		/// new local JNI reference to the result.
		/// </summary>
		static IntPtr n_GetWrappedHandler (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Handlers.WrappingHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.WrappingHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.WrappedHandler);
		}

		static IntPtr id_getWrappedHandler;
		/// <summary>
		/// Returns the Java result as a managed TagNodeHandler, taking ownership of the local
		/// reference the call returns.
		/// </summary>
		protected virtual global::Net.Braremex.Htmlspanner.TagNodeHandler WrappedHandler {
			// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='WrappingHandler']/method[@name='getWrappedHandler' and count(parameter)=0]"
			[Register ("getWrappedHandler", "()Lnet/braremex/htmlspanner/TagNodeHandler;", "GetGetWrappedHandlerHandler")]
			get {
				if (id_getWrappedHandler == IntPtr.Zero)
					id_getWrappedHandler = JNIEnv.GetMethodID (class_ref, "getWrappedHandler", "()Lnet/braremex/htmlspanner/TagNodeHandler;");

				// An exact instance makes a virtual call. A managed subclass calls this class's
				// Java method non-virtually, because a virtual call would dispatch back into the
				// managed override, which would run this getter again and loop.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (JNIEnv.CallObjectMethod (Handle, id_getWrappedHandler), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWrappedHandler", "()Lnet/braremex/htmlspanner/TagNodeHandler;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to handleTagNode, built from n_HandleTagNode on first
		/// request.
		/// </summary>
		static Delegate cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		static Delegate GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler ()
		{
			if (cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == null)
				cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_);
			return cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		}

		/// <summary>
		/// Bridge from Java to managed code for handleTagNode. The node, builder and stack handles
		/// become wrappers without taking ownership, the two ints pass through unchanged, and the
		/// call goes to the possibly overridden HandleTagNode.
		/// </summary>
		static void n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3, IntPtr native_p4)
		{
			global::Net.Braremex.Htmlspanner.Handlers.WrappingHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.WrappingHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.SpanStack p4 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.HandleTagNode (p0, p1, p2, p3, p4);
		}

		/// <summary>
		/// Method ID of Java handleTagNode, looked up once and shared by every instance.
		/// </summary>
		static IntPtr id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='WrappingHandler']/method[@name='handleTagNode' and count(parameter)=5 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='android.text.SpannableStringBuilder'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='net.braremex.htmlspanner.SpanStack']]"
		[Register ("handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V", "GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler")]
		public override void HandleTagNode (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, int p2, int p3, global::Net.Braremex.Htmlspanner.SpanStack p4)
		{
			if (id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == IntPtr.Zero)
				id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNIEnv.GetMethodID (class_ref, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V");

			// The dispatch is the same as in WrappedHandler: virtual for an exact instance,
			// non-virtual for managed subclasses, so an override that reaches this base method
			// does not re-enter itself through Java.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='NewLineHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/NewLineHandler", DoNotGenerateAcw=true)]
	public class NewLineHandler : global::Net.Braremex.Htmlspanner.Handlers.WrappingHandler
	{
		/// <summary>
		/// NewLineHandler's own class cache; it hides WrappingHandler's so that each class resolves
		/// its own Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/NewLineHandler", ref java_class_handle);
			}
		}

		/// <summary>
		/// Overriding these makes NewLineHandler the threshold. The inherited WrappedHandler and
		/// HandleTagNode therefore make virtual Java calls on a plain NewLineHandler and
		/// non-virtual calls only for managed subclasses of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (NewLineHandler); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java NewLineHandler; it passes straight to
		/// WrappingHandler's wrapping constructor.
		/// </summary>
		protected NewLineHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java constructor that takes an int and a TagNodeHandler, cached after
		/// first use.
		/// </summary>
		static IntPtr id_ctor_ILnet_braremex_htmlspanner_TagNodeHandler_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='NewLineHandler']/constructor[@name='NewLineHandler' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='net.braremex.htmlspanner.TagNodeHandler']]"
		[Register (".ctor", "(ILnet/braremex/htmlspanner/TagNodeHandler;)V", "")]
		public unsafe NewLineHandler (int p0, global::Net.Braremex.Htmlspanner.TagNodeHandler p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means the Java peer was already created, so construction stops
			// here.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java instance is created from the runtime type, passing
			// both arguments with the same signature.
			if (GetType () != typeof (NewLineHandler)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(ILnet/braremex/htmlspanner/TagNodeHandler;)V", new JValue (p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(ILnet/braremex/htmlspanner/TagNodeHandler;)V", new JValue (p0), new JValue (p1));
				return;
			}

			// Looked up only for an exact NewLineHandler, on the first such construction.
			if (id_ctor_ILnet_braremex_htmlspanner_TagNodeHandler_ == IntPtr.Zero)
				id_ctor_ILnet_braremex_htmlspanner_TagNodeHandler_ = JNIEnv.GetMethodID (class_ref, "<init>", "(ILnet/braremex/htmlspanner/TagNodeHandler;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_ILnet_braremex_htmlspanner_TagNodeHandler_, new JValue (p0), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_ILnet_braremex_htmlspanner_TagNodeHandler_, new JValue (p0), new JValue (p1));
		}

	}
}
