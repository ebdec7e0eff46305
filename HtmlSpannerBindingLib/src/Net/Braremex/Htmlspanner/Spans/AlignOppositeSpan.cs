/*
 * Wraps the Java AlignOppositeSpan class as a C# IAlignmentSpan and IParagraphStyle, so it can be
 * applied to spannable text as a paragraph style. The parameterless constructor creates the
 * backing Java object, taking a type-based path when the C# type is a subclass. Alignment reads
 * the Java getAlignment result and wraps it as a Layout.Alignment.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Android.Text.Style;

namespace Net.Braremex.Htmlspanner.Spans {
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignOppositeSpan']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/spans/AlignOppositeSpan", DoNotGenerateAcw=true)]
	public class AlignOppositeSpan : global::Java.Lang.Object, IAlignmentSpan, IParagraphStyle {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle on first access and returns the stored handle after
		/// that.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/spans/AlignOppositeSpan", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AlignOppositeSpan); }
		}

		/// <summary>
		/// Wraps an existing Java object without creating a new one, as used when the runtime
		/// materializes a C# peer.
		/// </summary>
		protected AlignOppositeSpan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignOppositeSpan']/constructor[@name='AlignOppositeSpan' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public AlignOppositeSpan ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle here means a Java object is already bound, so creating another
			// would leave two Java instances for one C# object.
			if (Handle != IntPtr.Zero)
				return;
		
		
			// Subclasses are created through their own registered Java class, so Java sees the
			// subclass type and can route overridden methods back to C#.
			if (GetType () != typeof (AlignOppositeSpan)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
		
        	// The constructor ID is looked up once per process and kept in a static field, since
        	// it depends only on the class.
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
		/// Java calls this only for C# subclasses that override Alignment. It forwards to the
		/// override and hands Java a new local reference.
		/// </summary>
		static IntPtr n_GetAlignment (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Spans.AlignOppositeSpan __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Spans.AlignOppositeSpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Alignment);
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner.spans']/class[@name='AlignOppositeSpan']/method[@name='getAlignment' and count(parameter)=0]"
		public virtual unsafe global::Android.Text.Layout.Alignment Alignment {
			[Register ("getAlignment", "()Landroid/text/Layout$Alignment;", "GetGetAlignmentHandler")]
			get {
				if (id_getAlignment == IntPtr.Zero)
					id_getAlignment = JNIEnv.GetMethodID (class_ref, "getAlignment", "()Landroid/text/Layout$Alignment;");
				// An exact AlignOppositeSpan uses a virtual call. A subclass uses a nonvirtual
				// call on ThresholdClass, so base.Alignment from an override runs the Java
				// implementation instead of bouncing back into C#.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Text.Layout.Alignment> (JNIEnv.CallObjectMethod  (Handle, id_getAlignment), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Text.Layout.Alignment> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAlignment", "()Landroid/text/Layout$Alignment;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
