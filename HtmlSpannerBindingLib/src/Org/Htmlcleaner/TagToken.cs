/*
 * Managed wrappers over Java htmlcleaner token classes, each holding a JNI handle to a Java object
 * and finding its Java class by name on first use. TagToken forwards Name to the Java getName
 * method and leaves Serialize abstract for subclasses. DoctypeToken, TagInfo and TagTransformation
 * have only the handle-wrapping constructor, so C# code can receive them from Java calls but
 * cannot create or query them.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
	/// <summary>
	/// Base of the tag tokens (TagNode, EndTagToken): a named token that serializes itself.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagToken']"
	[Register ("org/htmlcleaner/TagToken", DoNotGenerateAcw=true)]
	public abstract class TagToken : Java.Lang.Object, IBaseToken {

		/// <summary>
		/// Cached JNI class reference. It stays zero until class_ref is first read and is reused
		/// after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass does the lookup only while the cached handle is zero; the ref argument
				// lets it store the result for later calls.
				return JNIEnv.FindClass ("org/htmlcleaner/TagToken", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed
		/// type this wrapper stands for. Name compares the runtime type against ThresholdType to
		/// choose how it calls Java.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TagToken); }
		}

		/// <summary>
		/// Wraps an existing Java object. transfer decides whether this wrapper takes over the
		/// given reference or leaves it with the caller.
		/// </summary>
		protected TagToken (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of getName. It is looked up once, on first use, and shared by every instance.
		/// </summary>
		static IntPtr id_getName;
		public virtual unsafe string Name {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagToken']/method[@name='getName' and count(parameter)=0]"
			[Register ("getName", "()Ljava/lang/String;", "")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// An exact TagToken makes a virtual Java call. A managed subclass makes a
				// nonvirtual call bound to TagToken's own Java class, so it reaches that class's
				// getName. The returned local reference is handed to GetString, which turns it
				// into a managed string.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagToken']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.Serializer'] and parameter[2][@type='java.io.Writer']]"
		[Register ("serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V", "")]
		public abstract void Serialize (global::Org.Htmlcleaner.Serializer p0, global::Java.IO.Writer p1);
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='DoctypeToken']"
	[Register ("org/htmlcleaner/DoctypeToken", DoNotGenerateAcw=true)]
	public class DoctypeToken : Java.Lang.Object, IBaseToken {

		/// <summary>
		/// Same lazy, cached class lookup as TagToken, here for DoctypeToken.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/DoctypeToken", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (DoctypeToken); }
		}

		/// <summary>
		/// Only the wrapping constructor exists, so instances come from Java calls that return this
		/// type.
		/// </summary>
		protected DoctypeToken (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagInfo']"
	[Register ("org/htmlcleaner/TagInfo", DoNotGenerateAcw=true)]
	public class TagInfo : Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/TagInfo", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TagInfo); }
		}

		/// <summary>
		/// Only the wrapping constructor exists; TagInfo has no callable members here.
		/// </summary>
		protected TagInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='TagTransformation']"
	[Register ("org/htmlcleaner/TagTransformation", DoNotGenerateAcw=true)]
	public class TagTransformation : Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/TagTransformation", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (TagTransformation); }
		}

		/// <summary>
		/// Only the wrapping constructor exists; TagTransformation has no callable members here.
		/// </summary>
		protected TagTransformation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
