/*
 * Wraps an existing Java TagNodeHandler handle so HandleTagNode can be called on it from C#. The
 * call is forwarded straight to the Java method through JNI, with the method ID cached in a static
 * field.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner
{
	// Metadata.xml XPath class reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='TagNodeHandler']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/TagNodeHandler", DoNotGenerateAcw=true)]
	internal class TagNodeHandlerInvoker : global::Net.Braremex.Htmlspanner.TagNodeHandler {

		/// <summary>
		/// This method ID is resolved against TagNodeHandler.class_ref, the declaring Java class,
		/// and shared by every invoker.
		/// </summary>
		static IntPtr id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='TagNodeHandler']/method[@name='handleTagNode' and count(parameter)=5 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='android.text.SpannableStringBuilder'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='net.braremex.htmlspanner.SpanStack']]"
		[Register ("handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V", "GetHandleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_Handler")]
		public override void HandleTagNode (global::Org.Htmlcleaner.TagNode p0, global::Android.Text.SpannableStringBuilder p1, int p2, int p3, global::Net.Braremex.Htmlspanner.SpanStack p4)
		{
			if (id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ == IntPtr.Zero)
				id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_ = JNIEnv.GetMethodID (Net.Braremex.Htmlspanner.TagNodeHandler.class_ref, "handleTagNode", "(Lorg/htmlcleaner/TagNode;Landroid/text/SpannableStringBuilder;IILnet/braremex/htmlspanner/SpanStack;)V");
			// This is always a virtual call, so Java dispatches to the wrapped object's own
			// implementation. The two ints are passed by value and the three objects as JValues
			// built from them, in Java parameter order.
			JNIEnv.CallVoidMethod (Handle, id_handleTagNode_Lorg_htmlcleaner_TagNode_Landroid_text_SpannableStringBuilder_IILnet_braremex_htmlspanner_SpanStack_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
		}

		/// <summary>
		/// Takes a handle from the caller; transfer says whether this wrapper owns that reference.
		/// </summary>
		public TagNodeHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Reports the invoker type as ThresholdType.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TagNodeHandlerInvoker); }
		}
	}
}
