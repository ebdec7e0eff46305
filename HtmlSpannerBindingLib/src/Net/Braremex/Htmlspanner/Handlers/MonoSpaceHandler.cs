/*
 * Exposes a Java handler class to C# and creates the matching Java object from the parameterless
 * constructor. The Java class reference is cached in java_class_handle on first use.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Handlers {
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/handlers/MonoSpaceHandler", DoNotGenerateAcw=true)]
	public class MonoSpaceHandler : global::Net.Braremex.Htmlspanner.Handlers.StyledTextHandler {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/handlers/MonoSpaceHandler", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref;	}
		}

		protected override Type ThresholdType {
			get { return typeof (MonoSpaceHandler); }
		}

		protected MonoSpaceHandler (IntPtr javaReference, JniHandleOwnership transfer) : 
			base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public MonoSpaceHandler ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached, so no second one is made.
			if (Handle != IntPtr.Zero)
				return;

			// A C# subclass needs its own Java peer, so creation goes by the runtime type and
			// signature instead of the constructor ID cached for this exact class.
			if (GetType () != typeof (MonoSpaceHandler)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

	}
}
