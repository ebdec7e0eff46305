/*
 * Lets .NET code call a Java CompiledRule's applyStyle and matches, and lets Java call back into
 * .NET subclasses that override them. Calls from .NET look up each JNI method ID once. They then
 * invoke it virtually when the object is exactly a CompiledRule, or non-virtually on the
 * CompiledRule class when it is a subclass. Calls from Java reach a handler that returns a cached
 * delegate around a static n_ method. That method turns raw handles into wrappers, calls the
 * virtual .NET method and converts the result back.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Css {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.css']/class[@name='CompiledRule']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/css/CompiledRule", DoNotGenerateAcw=true)]
	public partial class CompiledRule : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/css/CompiledRule", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CompiledRule); }
		}

		/// <summary>
		/// Used when a Java instance already exists. Because the constructor is protected,
		/// instances come only from subclasses or from the runtime wrapping Java objects.
		/// </summary>
		protected CompiledRule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_applyStyle_Lnet_braremex_htmlspanner_style_Style_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on ApplyStyle. The delegate is built once and kept in
		/// the static field, so every callback reuses the same wrapper.
		/// </summary>
		static Delegate GetApplyStyle_Lnet_braremex_htmlspanner_style_Style_Handler ()
		{
			if (cb_applyStyle_Lnet_braremex_htmlspanner_style_Style_ == null)
				cb_applyStyle_Lnet_braremex_htmlspanner_style_Style_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplyStyle_Lnet_braremex_htmlspanner_style_Style_);
			return cb_applyStyle_Lnet_braremex_htmlspanner_style_Style_;
		}

		static IntPtr n_ApplyStyle_Lnet_braremex_htmlspanner_style_Style_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves ownership of both incoming handles with the Java caller, so
			// these wrappers do not release the caller's references.
			Net.Braremex.Htmlspanner.Css.CompiledRule __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.Css.CompiledRule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Net.Braremex.Htmlspanner.Style.Style p0 = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.Style.Style> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local JNI reference, which the Java caller
			// receives as applyStyle's return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ApplyStyle (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_applyStyle_Lnet_braremex_htmlspanner_style_Style_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.css']/class[@name='CompiledRule']/method[@name='applyStyle' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.Style']]"
		[Register ("applyStyle", "(Lnet/braremex/htmlspanner/style/Style;)Lnet/braremex/htmlspanner/style/Style;", "GetApplyStyle_Lnet_braremex_htmlspanner_style_Style_Handler")]
		public virtual unsafe Net.Braremex.Htmlspanner.Style.Style ApplyStyle (Net.Braremex.Htmlspanner.Style.Style p0)
		{
			// The method ID is resolved once against class_ref and cached in the static field for
			// all later calls.
			if (id_applyStyle_Lnet_braremex_htmlspanner_style_Style_ == IntPtr.Zero)
				id_applyStyle_Lnet_braremex_htmlspanner_style_Style_ = JNIEnv.GetMethodID (class_ref, "applyStyle", "(Lnet/braremex/htmlspanner/style/Style;)Lnet/braremex/htmlspanner/style/Style;");
			// The returned Java object is wrapped with TransferLocalRef, so the wrapper takes over
			// the local reference it was given.
			Net.Braremex.Htmlspanner.Style.Style __ret;
			// An exact CompiledRule dispatches virtually in Java. A subclass instead calls
			// CompiledRule's own applyStyle non-virtually. A virtual call on a subclass's Java
			// object would route back into its .NET override and would recurse when that override
			// calls the base method.
			if (GetType () == ThresholdType)
				__ret = GetObject<Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_applyStyle_Lnet_braremex_htmlspanner_style_Style_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = GetObject<Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "applyStyle", "(Lnet/braremex/htmlspanner/style/Style;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_matches_Lorg_htmlcleaner_TagNode_;
#pragma warning disable 0169
		/// <summary>
		/// Uses the same one-time delegate caching as applyStyle, here for Java calls to matches.
		/// </summary>
		static Delegate GetMatches_Lorg_htmlcleaner_TagNode_Handler ()
		{
			if (cb_matches_Lorg_htmlcleaner_TagNode_ == null)
				cb_matches_Lorg_htmlcleaner_TagNode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Matches_Lorg_htmlcleaner_TagNode_);
			return cb_matches_Lorg_htmlcleaner_TagNode_;
		}

		static bool n_Matches_Lorg_htmlcleaner_TagNode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Net.Braremex.Htmlspanner.Css.CompiledRule __this = global::Java.Lang.Object.GetObject<Net.Braremex.Htmlspanner.Css.CompiledRule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The bool result goes back to Java as it is and needs no handle conversion.
			bool __ret = __this.Matches (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_matches_Lorg_htmlcleaner_TagNode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.css']/class[@name='CompiledRule']/method[@name='matches' and count(parameter)=1 and parameter[1][@type='org.htmlcleaner.TagNode']]"
		[Register ("matches", "(Lorg/htmlcleaner/TagNode;)Z", "GetMatches_Lorg_htmlcleaner_TagNode_Handler")]
		public virtual unsafe bool Matches (Org.Htmlcleaner.TagNode p0)
		{
			if (id_matches_Lorg_htmlcleaner_TagNode_ == IntPtr.Zero)
				id_matches_Lorg_htmlcleaner_TagNode_ = JNIEnv.GetMethodID (class_ref, "matches", "(Lorg/htmlcleaner/TagNode;)Z");
			bool __ret;
			// Makes the same virtual or non-virtual choice as ApplyStyle. A boolean result needs
			// no wrapping, so no reference is left to own afterwards.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_matches_Lorg_htmlcleaner_TagNode_, new JValue (p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "matches", "(Lorg/htmlcleaner/TagNode;)Z"), new JValue (p0));
			return __ret;
		}

	}
}
