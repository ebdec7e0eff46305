/*
 * Wraps the Java class net.braremex.htmlspanner.handlers.StyledTextHandler, a TagNodeHandler, for
 * .NET. Two constructors create the Java peer with or without a Style, Style reads getStyle, and
 * the HandleTagNode overloads reach Java handleTagNode. Calls from .NET resolve JNI method IDs on
 * first use and cache them in static fields. For the Style getter and the six-argument
 * HandleTagNode, static n_ methods let Java call a managed subclass's override; the five-argument
 * override is sealed and always forwards to Java. WrappingStyleHandler derives from this class and
 * follows the same pattern.
 */
using Android.Runtime;
using Net.Braremex.Htmlspanner.Style;
using Org.Htmlcleaner;
using System;
namespace Net.Braremex.Htmlspanner.Handlers {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='StyledTextHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/StyledTextHandler", DoNotGenerateAcw=true)]
	public class StyledTextHandler : global::Net.Braremex.Htmlspanner.TagNodeHandler {
		/// <summary>
		/// Cached global reference to the Java class; FindClass fills it on the first access of
		/// class_ref, and every member below shares it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/StyledTextHandler", ref java_class_handle);
			}
		}

		/// <summary>
		/// Compared against GetType() in the accessors. When the runtime type is a managed
		/// subclass, calls go non-virtually to this Java class, so a base call from an override
		/// does not dispatch back into that override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StyledTextHandler); }
		}

		/// <summary>
		/// Wraps an already existing Java object without running any Java constructor.
		/// </summary>
		protected StyledTextHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getStyle;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='StyledTextHandler']/method[@name='getStyle' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style Style {
			[Register ("getStyle", "()Lnet/braremex/htmlspanner/style/Style;", "GetGetStyleHandler")]
			get {
				if (id_getStyle == IntPtr.Zero)
					id_getStyle = JNIEnv.GetMethodID (class_ref, "getStyle", "()Lnet/braremex/htmlspanner/style/Style;");
				// An exact type gets an ordinary virtual JNI call. A managed subclass gets a
				// non-virtual call to Java getStyle, and that path looks up the method ID on each
				// call rather than caching it. The returned local reference is owned by the
				// wrapper that GetObject yields.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod (Handle, id_getStyle), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStyle", "()Lnet/braremex/htmlspanner/style/Style;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_ctor_Lnet_braremex_htmlspanner_style_Style_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='StyledTextHandler']/constructor[@name='StyledTextHandler' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.Style']]"
		[Register (".ctor", "(Lnet/braremex/htmlspanner/style/Style;)V", "")]
		public unsafe StyledTextHandler (global::Net.Braremex.Htmlspanner.Style.Style p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The object is already bound, as when Java activates the managed peer, so no second
			// Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass is created through its own Java type, taken from GetType(), and
			// p0 is passed to the matching constructor signature.
			if (GetType () != typeof (StyledTextHandler)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lnet/braremex/htmlspanner/style/Style;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs the Java constructor only after SetHandle has tied
				// Handle to this object, so Java callbacks made during construction reach this
				// instance.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lnet/braremex/htmlspanner/style/Style;)V", new JValue (p0));
				return;
			}

			// Here the exact type creates a plain Java StyledTextHandler through the cached <init>
			// ID for the Style signature.
			if (id_ctor_Lnet_braremex_htmlspanner_style_Style_ == IntPtr.Zero)
				id_ctor_Lnet_braremex_htmlspanner_style_Style_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lnet/braremex/htmlspanner/style/Style;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lnet_braremex_htmlspanner_style_Style_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lnet_braremex_htmlspanner_style_Style_, new JValue (p0));
		}

		static Delegate cb_getStyle;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate named in the Register attribute on Style, creating it only on the
		/// first request.
		/// </summary>
		static Delegate GetGetStyleHandler ()
		{
			if (cb_getStyle == null)
				cb_getStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStyle);
			return cb_getStyle;
		}

		static IntPtr n_GetStyle (IntPtr jnienv, IntPtr native__this)
		{
			// native__this is borrowed from the JNI caller, hence DoNotTransfer.
			global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual Style property, so a managed override supplies the value,
			// and returns it to Java as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.Style);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the parameterless Java constructor; the constructor below takes the same
		/// three paths as the Style one.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='StyledTextHandler']/constructor[@name='StyledTextHandler' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe StyledTextHandler ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (StyledTextHandler)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Separate ID cache for the five-argument handleTagNode signature, which lacks the Style
		/// parameter of the six-argument one.
		/// </summary>
		static IntPtr id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		/// <summary>
		/// Sealed, so no managed subclass can replace it. Its Register entry names no connector
		/// method, so it has no n_ callback.
		/// </summary>
		[Register ("handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V", "")]
		public override sealed unsafe void HandleTagNode (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, int p2, int p3, global::Net.Braremex.Htmlspanner.SpanStack p4)
		{
			if (id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == IntPtr.Zero)
				id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNIEnv.GetMethodID (class_ref, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V");
			// Always a virtual call with no ThresholdType check, so the Java object's own
			// handleTagNode runs even for a managed subclass. The two ints travel as JNI ints and
			// the objects as their JNI handles.
			JNIEnv.CallVoidMethod (Handle, id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

		static Delegate cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_;
#pragma warning disable 0169
		static Delegate GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_Handler ()
		{
			if (cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_ == null)
				cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, int, IntPtr, IntPtr>) n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_);
			return cb_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_;
		}

		/// <summary>
		/// Entry point Java uses to run a managed override of the six-argument HandleTagNode. The
		/// ints arrive by value; native_p4 is the Style and native_p5 the SpanStack, and both are
		/// unwrapped below without taking ownership.
		/// </summary>
		static void n_HandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3, IntPtr native_p4, IntPtr native_p5)
		{
			global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.Style.Style p4 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (native_p4, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.SpanStack p5 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (native_p5, JniHandleOwnership.DoNotTransfer);
			// The unwrapped p4 and p5 fill the fifth and sixth parameters, in the order of the
			// Java signature.
			__this.HandleTagNode (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		static IntPtr id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.handlers']/class[@name='StyledTextHandler']/method[@name='handleTagNode' and count(parameter)=6 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='android.text.SpannableStringBuilder'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='net.braremex.htmlspanner.style.Style'] and parameter[6][@type='net.braremex.htmlspanner.SpanStack']]"
		[Register ("handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/style/Style;Lnet/braremex/htmlspanner/SpanStack;)V", "GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_Handler")]
		public virtual unsafe void HandleTagNode (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, int p2, int p3, global::Net.Braremex.Htmlspanner.Style.Style p4, global::Net.Braremex.Htmlspanner.SpanStack p5)
		{
			if (id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_ == IntPtr.Zero)
				id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_ = JNIEnv.GetMethodID (class_ref, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/style/Style;Lnet/braremex/htmlspanner/SpanStack;)V");
			// Dispatches like Style: a virtual call for an exact StyledTextHandler, and a
			// non-virtual call to Java handleTagNode for a managed subclass, so an override that
			// calls base does not recurse through n_HandleTagNode.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_style_Style_Lnet_braremex_htmlspanner_SpanStack_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/style/Style;Lnet/braremex/htmlspanner/SpanStack;)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
		}

	}
}
