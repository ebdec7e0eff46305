/*
 * Lets managed code hold a Java org/htmlcleaner/XmlSerializer object through a concrete managed
 * type, forwarding Serialize to the Java object's own serialize method through JNI.
 */
using System;
using Android.Runtime;

namespace Org.Htmlcleaner {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.htmlcleaner']/class[@name='XmlSerializer']"
	[global::Android.Runtime.Register ("org/htmlcleaner/XmlSerializer", DoNotGenerateAcw=true)]
	internal class XmlSerializerInvoker : global::Org.Htmlcleaner.XmlSerializer {
		/// <summary>
		/// Adopts an existing Java handle; transfer decides whether this wrapper owns the
		/// reference.
		/// </summary>
		public XmlSerializerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static IntPtr id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.htmlcleaner']/class[@name='XmlSerializer']/method[@name='serialize' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='java.io.Writer']]"
		[global::Android.Runtime.RegisterAttribute ("serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V", "GetSerialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_Handler")]
		protected override unsafe void Serialize (global::Org.Htmlcleaner.TagNode p0, global::Java.IO.Writer p1)
		{
			if (id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ == IntPtr.Zero)
				id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Lorg/htmlcleaner/TagNode;Ljava/io/Writer;)V");
			// CallVoidMethod dispatches virtually on Handle, so the Java object's own serialize
			// implementation runs. The node and writer are passed by their existing handles, so
			// nothing is released afterwards.
			JNIEnv.CallVoidMethod (Handle, id_serialize_Lorg_htmlcleaner_TagNode_Ljava_io_Writer_, new JValue (p0), new JValue (p1));
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (XmlSerializerInvoker); }
		}

	}

}
