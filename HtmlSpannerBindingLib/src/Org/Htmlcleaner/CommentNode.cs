/*
 * Wraps the Java htmlcleaner CommentNode, which implements IBaseToken and IHtmlNode. It exposes
 * the node's comment text, its content as a Java StringBuilder, and serialization through a
 * Serializer and a Writer. Construction passes a managed string to the Java constructor; the
 * property getters and Serialize cache their method IDs and forward through JNI. Each member also
 * has an n_ callback, registered through a Get…Handler method, that lets Java reach overrides in a
 * managed subclass.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Org.Htmlcleaner {
	[Register ("org/htmlcleaner/CommentNode", DoNotGenerateAcw=true)]
	public class CommentNode : Java.Lang.Object, IBaseToken, IHtmlNode {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/htmlcleaner/CommentNode", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (CommentNode); }
		}

		protected CommentNode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the one-string Java constructor, filled the first time this exact class is
		/// constructed directly.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CommentNode']/constructor[@name='CommentNode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe CommentNode (string p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both the subclass path and the direct path need the Java copy of p0. It is created
			// before the branch and deleted in finally once the Java constructor has run on either
			// path.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// For a subclass, StartCreateInstance and FinishCreateInstance both receive the
				// same string argument, matching the (Ljava/lang/String;)V signature of the
				// subclass's Java type.
				if (GetType () != typeof (CommentNode)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;)V", new JValue (native_p0)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;)V", new JValue (native_p0));
					return;
				}
	
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getCommentedContent;
		static Delegate GetGetCommentedContentHandler ()
		{
			if (cb_getCommentedContent == null)
				cb_getCommentedContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCommentedContent);
			return cb_getCommentedContent;
		}

		/// <summary>
		/// Java calls this for a managed override of CommentedContent. The managed string is
		/// converted into a new Java string, which is returned to the caller.
		/// </summary>
		static IntPtr n_GetCommentedContent (IntPtr jnienv, IntPtr native__this)
		{
			CommentNode __this = Java.Lang.Object.GetObject<CommentNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CommentedContent);
		}

		static IntPtr id_getCommentedContent;
		public virtual unsafe string CommentedContent {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CommentNode']/method[@name='getCommentedContent' and count(parameter)=0]"
			[Register ("getCommentedContent", "()Ljava/lang/String;", "GetGetCommentedContentHandler")]
			get {
				if (id_getCommentedContent == IntPtr.Zero)
					id_getCommentedContent = JNIEnv.GetMethodID (class_ref, "getCommentedContent", "()Ljava/lang/String;");
				// GetString converts the returned Java string to a managed one and, because of
				// TransferLocalRef, releases the local reference. A subclass takes the non-virtual
				// call, so Java's own getter runs.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCommentedContent), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCommentedContent", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getContent;
		static Delegate GetGetContentHandler ()
		{
			if (cb_getContent == null)
				cb_getContent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContent);
			return cb_getContent;
		}

		/// <summary>
		/// Returns the Java object behind the StringBuilder wrapper to the Java caller as a new
		/// local reference.
		/// </summary>
		static IntPtr n_GetContent (IntPtr jnienv, IntPtr native__this)
		{
			CommentNode __this = Java.Lang.Object.GetObject<CommentNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Content);
		}

		static IntPtr id_getContent;
		public virtual unsafe Java.Lang.StringBuilder Content {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CommentNode']/method[@name='getContent' and count(parameter)=0]"
			[Register ("getContent", "()Ljava/lang/StringBuilder;", "GetGetContentHandler")]
			get {
				if (id_getContent == IntPtr.Zero)
					id_getContent = JNIEnv.GetMethodID (class_ref, "getContent", "()Ljava/lang/StringBuilder;");
				// The result wraps the Java StringBuilder object itself rather than converting it
				// to a managed string. The wrapper takes ownership of the returned local
				// reference.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<Java.Lang.StringBuilder> (JNIEnv.CallObjectMethod (Handle, id_getContent), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<Java.Lang.StringBuilder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContent", "()Ljava/lang/StringBuilder;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
		static Delegate GetSerialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_Handler ()
		{
			if (cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ == null)
				cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_);
			return cb_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
		}

		/// <summary>
		/// Java calls this for a managed Serialize override. It looks up the existing wrappers for
		/// the receiver, the Serializer and the Writer without taking their references, then calls
		/// the managed method.
		/// </summary>
		static void n_Serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			CommentNode __this = Java.Lang.Object.GetObject<CommentNode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Serializer p0 = Java.Lang.Object.GetObject<Serializer> (native_p0, JniHandleOwnership.DoNotTransfer);
			Java.IO.Writer p1 = Java.Lang.Object.GetObject<Java.IO.Writer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Serialize (p0, p1);
		}

		static IntPtr id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='CommentNode']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.Serializer'] and parameter[2][@type='java.io.Writer']]"
		[Register ("serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_Handler")]
		public virtual unsafe void Serialize (Serializer p0, Java.IO.Writer p1)
		{
			if (id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ == IntPtr.Zero)
				id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V");
			// Both arguments are passed as object references in declaration order, Serializer then
			// Writer, matching the JNI signature. A subclass again gets the non-virtual call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_serialize_Lorg_htmlcleaner_Serializer_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "serialize", "(Lorg/htmlcleaner/Serializer;Ljava/io/Writer;)V"), new JValue (p0), new JValue (p1));
		}
	}
}
