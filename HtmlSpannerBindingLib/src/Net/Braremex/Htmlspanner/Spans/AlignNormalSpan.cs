/*
 * Wraps the Java AlignNormalSpan class as a C# type that implements Android's IAlignmentSpan and
 * IParagraphStyle, so it can be set on spannable text like any paragraph style. The public
 * constructor creates the backing Java object, and the Alignment getter asks Java for the
 * Layout.Alignment value and wraps it. C# subclasses are supported by a separate creation path and
 * by nonvirtual calls into Java.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Android.Text.Style;

namespace Net.Braremex.Htmlspanner.Spans {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignNormalSpan']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/spans/AlignNormalSpan", DoNotGenerateAcw=true)]
	public class AlignNormalSpan : global::Java.Lang.Object, IAlignmentSpan, IParagraphStyle {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Passing java_class_handle by ref lets FindClass resolve the class on first access and
		/// reuse the stored handle on later ones.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/spans/AlignNormalSpan", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AlignNormalSpan); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists, so no new Java instance
		/// is created.
		/// </summary>
		protected AlignNormalSpan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignNormalSpan']/constructor[@name='AlignNormalSpan' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public AlignNormalSpan ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if a Java object was already attached during base construction, so no
			// second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;
		
		
			// For a C# subclass, the instance is created by type, so the Java class registered for
			// that subclass is instantiated rather than plain AlignNormalSpan.
			if (GetType () != typeof (AlignNormalSpan)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
		
        	if (id_ctor == IntPtr.Zero) 
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_getAlignment;
		static Delegate cb_getAlignment;
		static Delegate GetGetAlignmentHandler ()
		{
			if (cb_getAlignment == null)
				cb_getAlignment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAlignment);
			return cb_getAlignment;
		}

		/// <summary>
		/// Reached when Java calls getAlignment on an instance whose C# type overrides Alignment.
		/// The getter's result is returned as a local reference for Java to own.
		/// </summary>
		static IntPtr n_GetAlignment (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Spans.AlignNormalSpan __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Spans.AlignNormalSpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Alignment);
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignNormalSpan']/method[@name='getAlignment' and count(parameter)=0]"
		public virtual unsafe global::Android.Text.Layout.Alignment Alignment {
			[Register ("getAlignment", "()Landroid/text/Layout$Alignment;", "GetGetAlignmentHandler")]
			get {
				if (id_getAlignment == IntPtr.Zero)
					id_getAlignment = JNIEnv.GetMethodID (class_ref, "getAlignment", "()Landroid/text/Layout$Alignment;");
				// A subclass takes the nonvirtual branch: a virtual call would dispatch to the
				// subclass's Java override and, through n_GetAlignment, back into the C# override
				// that may be calling this base getter.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Text.Layout.Alignment> (JNIEnv.CallObjectMethod  (Handle, id_getAlignment), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Text.Layout.Alignment> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAlignment", "()Landroid/text/Layout$Alignment;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
