/*
 * Wraps a Java class from the htmlspanner style package as a managed peer, so C# can construct it
 * and call its span callback over JNI, and managed subclasses can override that callback.
 * Construction allocates the Java object and binds its handle to this instance. The class handle
 * and method IDs are looked up once and cached in static fields. ApplySpan carries calls from C#
 * to Java, and the handler's delegate around the native entry point carries calls from Java back
 * into managed code.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Style
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.style']/class[@name='StyleCallback']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/StyleCallback", DoNotGenerateAcw=true)]
	public class StyleCallback : global::Java.Lang.Object, global::Net.Braremex.Htmlspanner.ISpanCallback {

		/// <summary>
		/// FindClass fills this on the first read of class_ref and returns the cached reference
		/// afterwards, so every lookup below shares it.
		/// </summary>
		static IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/style/StyleCallback", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this names the Java class this binding stands for, so
		/// ApplySpan can tell a plain instance from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StyleCallback); }
		}

		/// <summary>
		/// Builds a peer for an existing Java object; transfer says whether this instance takes
		/// over the given reference.
		/// </summary>
		protected StyleCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lnet_braremex_htmlspanner_FontFamily_Lnet_braremex_htmlspanner_style_Style_II;
		
		[Register (".ctor", "(Lnet/braremex/htmlspanner/FontFamily;Lnet/braremex/htmlspanner/style/Style;II)V", "")]
		public unsafe StyleCallback (global::Net.Braremex.Htmlspanner.FontFamily p0, global::Net.Braremex.Htmlspanner.Style.Style p1, int p2, int p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the peer is made for a Java-side instance, so a
			// second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;
			
			// For a managed subclass, the Java type registered for GetType() is instantiated, so
			// Java calls to applySpan reach the subclass override.
			if (GetType () != typeof (StyleCallback)) {
				// SetHandle links the allocated object to this peer before FinishCreateInstance
				// runs the Java constructor, so a callback made during construction finds the
				// managed instance.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lnet/braremex/htmlspanner/FontFamily;Lnet/braremex/htmlspanner/style/Style;II)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lnet/braremex/htmlspanner/FontFamily;Lnet/braremex/htmlspanner/style/Style;II)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
				return;		
			}

			if (id_ctor_Lnet_braremex_htmlspanner_FontFamily_Lnet_braremex_htmlspanner_style_Style_II == IntPtr.Zero)
				id_ctor_Lnet_braremex_htmlspanner_FontFamily_Lnet_braremex_htmlspanner_style_Style_II = JNIEnv.GetMethodID (class_ref, "<init>", "(Lnet/braremex/htmlspanner/FontFamily;Lnet/braremex/htmlspanner/style/Style;II)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lnet_braremex_htmlspanner_FontFamily_Lnet_braremex_htmlspanner_style_Style_II, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lnet_braremex_htmlspanner_FontFamily_Lnet_braremex_htmlspanner_style_Style_II, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
		}

		static Delegate cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ApplySpan names this method, and the runtime uses it to bind
		/// the Java method to managed code; the delegate is built once and reused.
		/// </summary>
		static Delegate GetApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler ()
		{
			if (cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == null)
				cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_);
			return cb_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		}

		/// <summary>
		/// Java calls in here; the raw handles become wrappers without taking ownership, because
		/// Java still owns those local references, and the virtual call lets a subclass override
		/// run.
		/// </summary>
		static void n_ApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.Style.StyleCallback __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.HtmlSpanner p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.SpannableStringBuilder p1 = global::Java.Lang.Object.GetObject<global::Android.Text.SpannableStringBuilder> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ApplySpan (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_;
		[Register ("applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V", "GetApplySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_Handler")]
		public virtual unsafe void ApplySpan (global::Net.Braremex.Htmlspanner.HtmlSpanner p0, global::Android.Text.SpannableStringBuilder p1)
		{
			if (id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ == IntPtr.Zero)
				id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_ = JNIEnv.GetMethodID (class_ref, "applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V");
			// For a managed subclass, a virtual call would enter the Java override and come back
			// into managed code, so the call goes non-virtually to this class's own Java method.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_applySpan_Lnet_braremex_htmlspanner_HtmlSpanner_Landroid_text_SpannableStringBuilder_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "applySpan", "(Lnet/braremex/htmlspanner/HtmlSpanner;Landroid/text/SpannableStringBuilder;)V"), new JValue (p0), new JValue (p1));
		}

	}
}
