/*
 * Exposes the Java FlexItem interface to C# as a binding: each property accessor carries a
 * Register attribute that pairs a Java method name, its JNI signature and a connector handler in
 * Android.Flexbox.IFlexItemInvoker. C# calls on these properties reach the Java object, and Java
 * calls can reach a managed implementation. The interface extends IParcelable and IJavaObject, so
 * any implementer must also meet the Android Parcelable contract and wrap a Java peer.
 */
using Android.Runtime;

namespace Android.Flexbox
{
	/// <summary>
	/// The first argument is the JNI class path used to find the Java type. The third names the
	/// managed invoker type used to wrap a Java object that implements this interface but has no
	/// managed class of its own.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute("com/google/android/flexbox/FlexItem", "", "Android.Flexbox.IFlexItemInvoker")]
	internal interface IFlexItem : global::Android.OS.IParcelable, global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		/// <summary>
		/// The JNI signature "()I" marks the getter as returning a Java int, and "(I)V" marks the
		/// setter as taking one int and returning void. Renaming a C# accessor does not change
		/// which Java method is bound; only these strings do.
		/// </summary>
		int AlignSelf { [global::Android.Runtime.Register("getAlignSelf", "()I", "GetGetAlignSelfHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setAlignSelf", "(I)V", "GetSetAlignSelf_IHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		/// <summary>
		/// These properties use "F" in their signatures, so they cross to Java as 32-bit floats,
		/// which match C# float.
		/// </summary>
		float FlexBasisPercent { [global::Android.Runtime.Register("getFlexBasisPercent", "()F", "GetGetFlexBasisPercentHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setFlexBasisPercent", "(F)V", "GetSetFlexBasisPercent_FHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		float FlexGrow { [global::Android.Runtime.Register("getFlexGrow", "()F", "GetGetFlexGrowHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setFlexGrow", "(F)V", "GetSetFlexGrow_FHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		float FlexShrink { [global::Android.Runtime.Register("getFlexShrink", "()F", "GetGetFlexShrinkHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setFlexShrink", "(F)V", "GetSetFlexShrink_FHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		int Height { [global::Android.Runtime.Register("getHeight", "()I", "GetGetHeightHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setHeight", "(I)V", "GetSetHeight_IHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		/// <summary>
		/// Each margin property declares only a getter, so margins can be read through this
		/// interface but not set through it.
		/// </summary>
		int MarginBottom { [global::Android.Runtime.Register("getMarginBottom", "()I", "GetGetMarginBottomHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; }

		int MarginEnd { [global::Android.Runtime.Register("getMarginEnd", "()I", "GetGetMarginEndHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; }

		int MarginLeft { [global::Android.Runtime.Register("getMarginLeft", "()I", "GetGetMarginLeftHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; }

		int MarginRight { [global::Android.Runtime.Register("getMarginRight", "()I", "GetGetMarginRightHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; }

		int MarginStart { [global::Android.Runtime.Register("getMarginStart", "()I", "GetGetMarginStartHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; }

		int MarginTop { [global::Android.Runtime.Register("getMarginTop", "()I", "GetGetMarginTopHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; }

		int MaxHeight { [global::Android.Runtime.Register("getMaxHeight", "()I", "GetGetMaxHeightHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setMaxHeight", "(I)V", "GetSetMaxHeight_IHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		int MaxWidth { [global::Android.Runtime.Register("getMaxWidth", "()I", "GetGetMaxWidthHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setMaxWidth", "(I)V", "GetSetMaxWidth_IHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		int MinHeight { [global::Android.Runtime.Register("getMinHeight", "()I", "GetGetMinHeightHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setMinHeight", "(I)V", "GetSetMinHeight_IHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		int MinWidth { [global::Android.Runtime.Register("getMinWidth", "()I", "GetGetMinWidthHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setMinWidth", "(I)V", "GetSetMinWidth_IHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		int Order { [global::Android.Runtime.Register("getOrder", "()I", "GetGetOrderHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setOrder", "(I)V", "GetSetOrder_IHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		int Width { [global::Android.Runtime.Register("getWidth", "()I", "GetGetWidthHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setWidth", "(I)V", "GetSetWidth_IHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

		/// <summary>
		/// "Z" is the JNI code for boolean. The getter binds to isWrapBefore rather than a
		/// get-prefixed name, so the Java name in the attribute must be kept exactly as written.
		/// </summary>
		bool WrapBefore { [global::Android.Runtime.Register("isWrapBefore", "()Z", "GetIsWrapBeforeHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] get; [global::Android.Runtime.Register("setWrapBefore", "(Z)V", "GetSetWrapBefore_ZHandler:Android.Flexbox.IFlexItemInvoker, SOLBEVIO.FlexboxLayout")] set; }

	}
}
