/*
 * Exposes a Java class to .NET through JNI, so managed code can create it and call its methods,
 * and Java can call managed overrides of them. Each Java method has a public virtual wrapper and a
 * static n_ callback. The wrapper looks up and caches a method ID on class_ref, packs its
 * arguments into a stack-allocated JValue array and calls into Java. The callback is returned
 * through a lazily created delegate named in the Register attribute; it turns raw JNI handles into
 * managed objects and calls the virtual method. Method IDs, delegates and the class reference are
 * kept in static fields after first use.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner
{
	/// <java-name>
	/// net/braremex/htmlspanner/SpanStack
	/// </java-name>
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/SpanStack", DoNotGenerateAcw=true)]
	public class SpanStack : global::Java.Lang.Object {


		/// <summary>
		/// Holds the class reference that JNIEnv.FindClass stores through the ref argument; it
		/// stays zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/SpanStack", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base Object uses this Java class and the .NET type below to stand for this binding;
		/// each wrapper compares GetType() with ThresholdType to choose how to call into Java.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SpanStack); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether the new wrapper takes
		/// ownership of the passed reference.
		/// </summary>
		protected SpanStack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID for the exact type, looked up once on class_ref and reused.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SpanStack']/constructor[@name='SpanStack' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SpanStack () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java peer already exists, so a second Java object is not
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object is built from the Java type looked up
				// from GetType(), not from class_ref, so the cached constructor ID does not apply.
				if (GetType () != typeof (SpanStack)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V")
							, JniHandleOwnership.TransferLocalRef);
					// Handle must already be set by SetHandle, because FinishCreateInstance runs
					// the constructor on that handle.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// Only the exact type reaches here, so the cached ID on class_ref fits.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed applySpans callback; null until the handler below first
		/// runs, then reused.
		/// </summary>
		static Delegate cb_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ApplySpans names this method; it wraps n_ApplySpans... in a
		/// delegate once and returns the same one on later calls.
		/// </summary>
		static Delegate GetApplySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler ()
		{
			if (cb_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == null)
				cb_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_);
			return cb_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		}

		/// <summary>
		/// Entry point from Java: native__this is the receiving object and native_p0 and native_p1
		/// are the arguments. DoNotTransfer leaves ownership of these references with the Java
		/// caller while they are wrapped.
		/// </summary>
		static void n_ApplySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.SpanStack __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.HtmlSpanner p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplySpans (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for applySpans, resolved from its full JNI signature on first call.
		/// </summary>
		static IntPtr id_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SpanStack']/method[@name='applySpans' and count(parameter)=2 and parameter[1][@type='net.braremex.htmlspanner.HtmlSpanner'] and parameter[2][@type='android.text.SpannableStringBuilder']]"
		[Register ("applySpans", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V", "GetApplySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler")]
		public virtual unsafe void ApplySpans (global::Net.Braremex.Htmlspanner.HtmlSpanner p0, global::Android.Text.SpannableStringBuilder p1)
		{
			// The ID comes from class_ref, so one lookup serves every instance of the exact type.
			if (id_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == IntPtr.Zero)
				id_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNIEnv.GetMethodID (class_ref, "applySpans", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V");
			try {
				// Arguments go into the array in the order of the JNI signature, HtmlSpanner first
				// and SpannableStringBuilder second; the array lives only for this call.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// An exact-type instance makes a normal virtual call. A subclass instead calls the
				// ThresholdClass implementation nonvirtually, with a method ID looked up on every
				// call, so a managed override that calls base does not dispatch back into itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_applySpans_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "applySpans", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the getStyle callback, created on first request and then reused.
		/// </summary>
		static Delegate cb_getStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_;
#pragma warning disable 0169
		static Delegate GetGetStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_Handler ()
		{
			if (cb_getStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_ == null)
				cb_getStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_);
			return cb_getStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_;
		}

		/// <summary>
		/// Unlike the void callbacks, this one returns a value to Java, so the managed result must
		/// be turned back into a JNI handle.
		/// </summary>
		static IntPtr n_GetStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.SpanStack __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.Style.Style p1 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (native_p1, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives the Java caller a local reference to the Style returned by
			// the managed GetStyle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetStyle (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getStyle; its signature includes the Style return type, so a lookup with a
		/// different return type would not match.
		/// </summary>
		static IntPtr id_getStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SpanStack']/method[@name='getStyle' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='net.braremex.htmlspanner.style.Style']]"
		[Register ("getStyle", "(Lorg/htmlcleaner/TagNode;Lnet/braremex/htmlspanner/style/Style;)Lnet/braremex/htmlspanner/style/Style;", "GetGetStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style GetStyle (global::Org.Htmlcleaner.TagNode p0, global::Net.Braremex.Htmlspanner.Style.Style p1)
		{
			if (id_getStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_ == IntPtr.Zero)
				id_getStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_ = JNIEnv.GetMethodID (class_ref, "getStyle", "(Lorg/htmlcleaner/TagNode;Lnet/braremex/htmlspanner/style/Style;)Lnet/braremex/htmlspanner/style/Style;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// TransferLocalRef lets the returned wrapper own the local reference that the Java
				// call returns; both branches wrap the result the same way.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_getStyle_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_style_Style_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStyle", "(Lorg/htmlcleaner/TagNode;Lnet/braremex/htmlspanner/style/Style;)Lnet/braremex/htmlspanner/style/Style;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the three-argument pushSpan overload; a separate cache from the
		/// one-argument overload because JNI tells overloads apart only by signature.
		/// </summary>
		static Delegate cb_pushSpan_Ljava_lang_Object_II;
#pragma warning disable 0169
		static Delegate GetPushSpan_Ljava_lang_Object_IIHandler ()
		{
			if (cb_pushSpan_Ljava_lang_Object_II == null)
				cb_pushSpan_Ljava_lang_Object_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_PushSpan_Ljava_lang_Object_II);
			return cb_pushSpan_Ljava_lang_Object_II;
		}

		/// <summary>
		/// The two int arguments arrive as plain ints and need no wrapping; only the object
		/// argument goes through GetObject.
		/// </summary>
		static void n_PushSpan_Ljava_lang_Object_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Net.Braremex.Htmlspanner.SpanStack __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PushSpan (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for pushSpan with signature (Object, int, int).
		/// </summary>
		static IntPtr id_pushSpan_Ljava_lang_Object_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SpanStack']/method[@name='pushSpan' and count(parameter)=3 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("pushSpan", "(Ljava/lang/Object;II)V", "GetPushSpan_Ljava_lang_Object_IIHandler")]
		public virtual unsafe void PushSpan (global::Java.Lang.Object p0, int p1, int p2)
		{
			if (id_pushSpan_Ljava_lang_Object_II == IntPtr.Zero)
				id_pushSpan_Ljava_lang_Object_II = JNIEnv.GetMethodID (class_ref, "pushSpan", "(Ljava/lang/Object;II)V");
			try {
				// Three slots in signature order: the span object, then the two ints as passed.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// Same dispatch choice as ApplySpans: normal virtual call on the exact type,
				// nonvirtual call on ThresholdClass for a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_pushSpan_Ljava_lang_Object_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pushSpan", "(Ljava/lang/Object;II)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the one-argument pushSpan overload that takes a SpanCallback.
		/// </summary>
		static Delegate cb_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_;
#pragma warning disable 0169
		static Delegate GetPushSpan_Lnet_braremex_htmlspanner_SpanCallback_Handler ()
		{
			if (cb_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_ == null)
				cb_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_PushSpan_Lnet_braremex_htmlspanner_SpanCallback_);
			return cb_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_;
		}

		static void n_PushSpan_Lnet_braremex_htmlspanner_SpanCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.SpanStack __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java argument is wrapped as the managed ISpanCallback interface, not as a
			// concrete class.
			global::Net.Braremex.Htmlspanner.ISpanCallback p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.ISpanCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PushSpan (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for this overload; it shares the Java name pushSpan with the field above, so
		/// only the signature picks the right method.
		/// </summary>
		static IntPtr id_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SpanStack']/method[@name='pushSpan' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.SpanCallback']]"
		[Register ("pushSpan", "(Lnet/braremex/htmlspanner/SpanCallback;)V", "GetPushSpan_Lnet_braremex_htmlspanner_SpanCallback_Handler")]
		public virtual unsafe void PushSpan (global::Net.Braremex.Htmlspanner.ISpanCallback p0)
		{
			if (id_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_ == IntPtr.Zero)
				id_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_ = JNIEnv.GetMethodID (class_ref, "pushSpan", "(Lnet/braremex/htmlspanner/SpanCallback;)V");
			try {
				// The single-slot array holds the callback reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_pushSpan_Lnet_braremex_htmlspanner_SpanCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "pushSpan", "(Lnet/braremex/htmlspanner/SpanCallback;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the registerCompiledRule callback, created once by the handler below.
		/// </summary>
		static Delegate cb_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_;
#pragma warning disable 0169
		static Delegate GetRegisterCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_Handler ()
		{
			if (cb_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ == null)
				cb_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_);
			return cb_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_;
		}

		static void n_RegisterCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.SpanStack __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.SpanStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// CompiledRule is wrapped without taking ownership, as with the other callback
			// arguments.
			global::Net.Braremex.Htmlspanner.Css.CompiledRule p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Css.CompiledRule> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RegisterCompiledRule (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for registerCompiledRule, filled on first call.
		/// </summary>
		static IntPtr id_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='SpanStack']/method[@name='registerCompiledRule' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.css.CompiledRule']]"
		[Register ("registerCompiledRule", "(Lnet/braremex/htmlspanner/css/CompiledRule;)V", "GetRegisterCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_Handler")]
		public virtual unsafe void RegisterCompiledRule (global::Net.Braremex.Htmlspanner.Css.CompiledRule p0)
		{
			// Cached lookup on class_ref, as with the other wrappers.
			if (id_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ == IntPtr.Zero)
				id_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_ = JNIEnv.GetMethodID (class_ref, "registerCompiledRule", "(Lnet/braremex/htmlspanner/css/CompiledRule;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// An exact-type instance uses the cached ID; a subclass resolves the method on
				// ThresholdClass on each call and calls it nonvirtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_registerCompiledRule_Lnet_braremex_htmlspanner_css_CompiledRule_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "registerCompiledRule", "(Lnet/braremex/htmlspanner/css/CompiledRule;)V"), __args);
			} finally {
			}
		}

	}
}
