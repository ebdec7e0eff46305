/*
 * Wraps the Java AlignmentAttributeHandler so C# code can create and hold one through JNI, with a
 * StyledTextHandler passed to its constructor. The Java class reference is found once and cached
 * in a static field. The public constructor does one of three things: it adopts a handle that
 * already exists, builds an instance for a derived C# type, or calls the Java constructor through
 * a cached method ID.
 */
using System;
using Android.Runtime;
using Net.Braremex.Htmlspanner.Handlers;

namespace Net.Braremex.Htmlspanner.Handlers.Attributes
{
	[Register ("net/braremex/htmlspanner/handlers/attributes/AlignmentAttributeHandler", DoNotGenerateAcw = true)]
	public class AlignmentAttributeHandler : WrappingStyleHandler
	{
		const string CtorSignature = "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V";

		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_;

		internal static IntPtr class_ref {
			// FindClass fills java_class_handle on first use and returns the cached reference on
			// later calls.
			get { return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/attributes/AlignmentAttributeHandler", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (AlignmentAttributeHandler); }
		}

		/// <summary>
		/// Used when a Java object already exists: the wrapper only takes its reference under the
		/// given ownership rule.
		/// </summary>
		protected AlignmentAttributeHandler (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lnet/braremex/htmlspanner/handlers/StyledTextHandler;)V", "")]
		public AlignmentAttributeHandler (global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, so a second instance is not
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// For a C# subclass, the instance is created from the runtime type, so the Java object
			// matches the derived class and not this one.
			if (GetType () != typeof (AlignmentAttributeHandler)) {
				SetHandle (
					JNIEnv.StartCreateInstance (GetType (), CtorSignature, new JValue[] { new JValue (p0) }),
					JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, CtorSignature, new JValue[] { new JValue (p0) });
				return;
			}

			// The constructor's method ID is looked up once and reused for every later
			// construction.
			if (id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_ == IntPtr.Zero)
				id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_ = JNIEnv.GetMethodID (class_ref, "<init>", CtorSignature);

			SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_, new JValue[] { new JValue (p0) }),
				JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lnet_braremex_htmlspanner_handlers_StyledTextHandler_, new JValue[] { new JValue (p0) });
		}
	}
}
