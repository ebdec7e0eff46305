/*
 * Wraps the Java htmlcleaner class CommandLine with a managed constructor for a Java instance and
 * a static Main that forwards a string array to the Java main method. Class and method IDs are
 * looked up once and cached in static fields. The constructor creates a subclass's own Java type
 * the same way the other wrappers do.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Org.Htmlcleaner {
	[Register ("org/htmlcleaner/CommandLine", DoNotGenerateAcw=true)]
	public class CommandLine : Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/CommandLine", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (CommandLine); }
		}

		protected CommandLine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CommandLine']/constructor[@name='CommandLine' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CommandLine ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (CommandLine)) {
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
			} finally {
			}
		}

		static IntPtr id_main_arrayLjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CommandLine']/method[@name='main' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("main", "([Ljava/lang/String;)V", "")]
		public static unsafe void Main (string[] p0)
		{
			// A static method has no receiver instance, so the ID comes from GetStaticMethodID and
			// the call is made on the class reference.
			if (id_main_arrayLjava_lang_String_ == IntPtr.Zero)
				id_main_arrayLjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "main", "([Ljava/lang/String;)V");
			// NewArray copies the managed strings into a new Java array. After the call, CopyArray
			// writes any elements Java changed back into p0, and then the local array reference is
			// deleted. When p0 is null, neither the copy back nor the delete is done.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JNIEnv.CallStaticVoidMethod (class_ref, id_main_arrayLjava_lang_String_, new JValue (native_p0));
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
