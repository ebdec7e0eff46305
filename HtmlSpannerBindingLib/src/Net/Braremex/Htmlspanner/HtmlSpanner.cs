/*
 * Lets managed code drive a Java class that turns HTML into Android Spannable text, calling it
 * over JNI. Input can come as a .NET Stream, a Java Reader, a string or an HtmlCleaner TagNode,
 * optionally with a cancellation callback; the class also exposes styling switches, a font
 * resolver and a registry of tag handlers keyed by name. Each member looks up its Java method ID
 * once into a static field, turns its arguments into JNI references, calls Java, wraps the result
 * and deletes any local references it made. Each pair of static n_ method and cached delegate
 * carries calls the other way, from Java into overrides on a managed subclass.
 */
using System;
using System.Text;
using Android.Runtime;
using System.IO;
using Org.Htmlcleaner;
using Android.Text;

namespace Net.Braremex.Htmlspanner {
	/// <summary>
	/// Binds this managed type to the existing Java class of that name, and tells the runtime not
	/// to create a separate Java peer class for HtmlSpanner itself; a managed subclass still gets
	/// its own peer.
	/// </summary>
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/HtmlSpanner", DoNotGenerateAcw=true)]
	public class HtmlSpanner : global::Java.Lang.Object {
		
		/// <summary>
		/// Managed form of the Java nested interface HtmlSpanner$CancellationCallback; the last
		/// Register argument names the invoker type the runtime uses to wrap Java objects that
		/// implement it. The FromHtml and FromTagNode overloads that take it pass it to Java
		/// unchanged as an object reference.
		/// </summary>
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/HtmlSpanner$CancellationCallback", "", "Net.Braremex.Htmlspanner.HtmlSpanner/ICancellationCallbackInvoker")]
		public interface ICancellationCallback : IJavaObject {
			bool IsCancelled {
				// Maps the Java method isCancelled()Z to the connector GetIsCancelledHandler on
				// the invoker type in assembly HtmlSpannerBindingLib, so a Java call to
				// isCancelled on a managed implementation reaches this getter.
				[global::Android.Runtime.Register ("isCancelled", "()Z", "GetIsCancelledHandler:Net.Braremex.Htmlspanner.HtmlSpanner/ICancellationCallbackInvoker, HtmlSpannerBindingLib")]
				get;
			}
		}
		
		/// <summary>
		/// Wraps a Java object that implements the cancellation interface but has no managed peer,
		/// and forwards IsCancelled to it over JNI; it also hosts the connector that Java uses to
		/// call managed implementations.
		/// </summary>
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/HtmlSpanner$CancellationCallback", DoNotGenerateAcw=true)]
		internal class ICancellationCallbackInvoker : global::Java.Lang.Object, ICancellationCallback {
			
			/// <summary>
			/// Global reference to the wrapped object's concrete Java class; it is created in the
			/// constructor, serves as ThresholdClass and as the class for method lookup, and is
			/// released in Dispose.
			/// </summary>
			IntPtr class_ref;
			
			/// <summary>
			/// Returns the managed object bound to the handle, making a new wrapper when none
			/// exists; transfer says whether the caller's reference is taken over or left to the
			/// caller.
			/// </summary>
			public static ICancellationCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICancellationCallback> (handle, transfer);
			}
			
			/// <summary>
			/// Runs as the argument to the base constructor, so a handle whose object does not
			/// implement the interface is rejected before any wrapper is set up; the exception
			/// names the actual Java class and the expected one, and a valid handle is passed
			/// through unchanged.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format (@"Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "net.braremex.htmlspanner.HtmlSpanner.CancellationCallback"));
				return handle;
			}
			
			/// <summary>
			/// Deletes the global class reference first and zeroes the field, so a second Dispose
			/// skips the delete instead of freeing the same reference twice; the base call then
			/// releases the instance handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// Validate has already checked the handle by the time this body runs; the body only
			/// records the object's class.
			/// </summary>
			public ICancellationCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference, which lasts only until the current
				// native frame returns; it is promoted to a global one so class_ref stays usable
				// across later calls, and the local copy is deleted at once so it does not hold a
				// slot in the local reference table.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			/// <summary>
			/// The runtime class is returned here rather than the interface, because a method ID
			/// obtained from a concrete class can be used on this object.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (ICancellationCallbackInvoker); }
			}

			/// <summary>
			/// Delegate for the isCancelled connector, created on first request and then shared by
			/// every call.
			/// </summary>
			static Delegate cb_isCancelled;
			
			/// <summary>
			/// Named in the Register string on ICancellationCallback.IsCancelled; the runtime calls
			/// it to get the delegate that Java calls to isCancelled on a managed implementation go
			/// through.
			/// </summary>
			static Delegate GetIsCancelledHandler ()
			{
				if (cb_isCancelled == null)
					cb_isCancelled = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsCancelled));
				return cb_isCancelled;
			}
			
			/// <summary>
			/// Entry point from Java: finds or creates the managed object for native__this with
			/// DoNotTransfer, because that reference belongs to the calling Java frame, then
			/// returns the managed IsCancelled result as a JNI boolean.
			/// </summary>
			static bool n_IsCancelled (IntPtr jnienv, IntPtr native__this)
			{
				global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsCancelled;
			}
			/// <summary>
			/// Per-instance cache of the isCancelled method ID; zero means it has not been looked
			/// up yet on this object's class.
			/// </summary>
			IntPtr id_isCancelled;
			
			public unsafe bool IsCancelled {
				get {
					// The lookup uses class_ref, the concrete class of the wrapped object, and
					// happens at most once per invoker instance; the call that follows is virtual,
					// so the Java implementation's own isCancelled runs.
					if (id_isCancelled == IntPtr.Zero)
						id_isCancelled = JNIEnv.GetMethodID (class_ref, "isCancelled", "()Z");
					return JNIEnv.CallBooleanMethod  (Handle, id_isCancelled);
				}
			}

			/// <summary>
			/// The interface class, resolved once when the invoker type is initialized; Validate
			/// uses it for the instance-of test on every handle.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("net/braremex/htmlspanner/HtmlSpanner$CancellationCallback");
		}

		/// <summary>
		/// Mirrors the Java static field HORIZONTAL_EM_WIDTH as a C# const; callers compile the
		/// value 10 into their own code, so they need rebuilding if this value changes.
		/// </summary>
		[global::Android.Runtime.Register ("HORIZONTAL_EM_WIDTH")]
		public const int HorizontalEmWidth = 10;

		/// <summary>
		/// Cache for the HtmlSpanner Java class handle, filled on first access through class_ref;
		/// new hides the base class members with these names.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass with a ref argument looks up the class only while java_class_handle is still
		/// zero and returns the cached handle afterwards, so every method lookup below shares one
		/// class reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/braremex/htmlspanner/HtmlSpanner", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType decide how every member below calls Java: when
		/// GetType() equals ThresholdType the object is a plain HtmlSpanner and a virtual call is
		/// used, otherwise it is a managed subclass and the call is made non-virtually on this
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (HtmlSpanner); }
		}

		/// <summary>
		/// Wraps an existing Java instance rather than creating one; the runtime uses it when a
		/// Java HtmlSpanner reaches managed code without a managed peer, and transfer says whether
		/// the reference is taken over.
		/// </summary>
		protected HtmlSpanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID of the no-argument Java constructor, looked up on the first plain
		/// HtmlSpanner creation.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/constructor[@name='HtmlSpanner' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe HtmlSpanner ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set here means the managed object was made for a Java instance that
			// already exists, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs an instance of its own Java peer class, found from
			// GetType() and the signature, so that Java calls to overridden methods come back to
			// the managed overrides.
			if (GetType () != typeof (HtmlSpanner)) {
				// Creation happens in two steps: StartCreateInstance allocates the Java object and
				// SetHandle binds it to this managed object, then FinishCreateInstance runs the
				// Java constructor, so calls Java makes into overrides during construction can
				// already find this object; TransferLocalRef hands the new local reference to the
				// wrapper.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Plain HtmlSpanner: the constructor ID is looked up once on class_ref and reused by
			// later instances.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor), 
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Cached method ID of the Java constructor taking an HtmlCleaner and a FontResolver.
		/// </summary>
		static IntPtr id_ctor_Lorg_htmlcleaner_HtmlCleaner_Lnet_braremex_htmlspanner_FontResolver_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/constructor[@name='HtmlSpanner' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.HtmlCleaner'] and parameter[2][@type='net.braremex.htmlspanner.FontResolver']]"
		[Register (".ctor", "(Lorg/htmlcleaner/HtmlCleaner;Lnet/braremex/htmlspanner/FontResolver;)V", "")]
		public unsafe HtmlSpanner (global::Org.Htmlcleaner.HtmlCleaner p0, global::Net.Braremex.Htmlspanner.IFontResolver p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the no-argument constructor: an existing handle means this
			// object already wraps a Java instance.
			if (Handle != IntPtr.Zero)
				return;

			// Both arguments go as JValue object references, and they are passed again to
			// FinishCreateInstance because the constructor only runs in that step and needs values
			// that match the signature string.
			if (GetType () != typeof (HtmlSpanner)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/htmlcleaner/HtmlCleaner;Lnet/braremex/htmlspanner/FontResolver;)V", new JValue (p0), new JValue (p1)), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/htmlcleaner/HtmlCleaner;Lnet/braremex/htmlspanner/FontResolver;)V", new JValue (p0), new JValue (p1));
				return;
			}

			// Plain HtmlSpanner path: the two-argument constructor ID is cached on first use and
			// both steps run against class_ref.
			if (id_ctor_Lorg_htmlcleaner_HtmlCleaner_Lnet_braremex_htmlspanner_FontResolver_ == IntPtr.Zero)
				id_ctor_Lorg_htmlcleaner_HtmlCleaner_Lnet_braremex_htmlspanner_FontResolver_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/htmlcleaner/HtmlCleaner;Lnet/braremex/htmlspanner/FontResolver;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_htmlcleaner_HtmlCleaner_Lnet_braremex_htmlspanner_FontResolver_, new JValue (p0), new JValue (p1)), 
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_htmlcleaner_HtmlCleaner_Lnet_braremex_htmlspanner_FontResolver_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate for Java calls to isAllowStyling on a managed subclass, built once on first
		/// request.
		/// </summary>
		static Delegate cb_isAllowStyling;
		/// <summary>
		/// Connector named in the getter's Register attribute; it returns the cached delegate,
		/// creating it on the first call.
		/// </summary>
		static Delegate GetIsAllowStylingHandler ()
		{
			if (cb_isAllowStyling == null)
				cb_isAllowStyling = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsAllowStyling));
			return cb_isAllowStyling;
		}

		/// <summary>
		/// Called from Java when a managed subclass's peer receives isAllowStyling; it wraps
		/// native__this without taking the reference and reads the virtual AllowStyling, so a
		/// managed override decides the result.
		/// </summary>
		static bool n_IsAllowStyling (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllowStyling;
		}

		/// <summary>
		/// Delegate for Java calls to setAllowStyling on a managed subclass, created lazily like
		/// the getter's.
		/// </summary>
		static Delegate cb_setAllowStyling_Z;
		static Delegate GetSetAllowStyling_ZHandler ()
		{
			if (cb_setAllowStyling_Z == null)
				cb_setAllowStyling_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_SetAllowStyling_Z));
			return cb_setAllowStyling_Z;
		}

		/// <summary>
		/// Java-side setAllowStyling on a managed subclass lands here and goes through the virtual
		/// AllowStyling setter.
		/// </summary>
		static void n_SetAllowStyling_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AllowStyling = p0;
		}

		/// <summary>
		/// Cached method IDs for the getter and setter, each filled by its first call on a plain
		/// HtmlSpanner lookup path.
		/// </summary>
		static IntPtr id_isAllowStyling;
		static IntPtr id_setAllowStyling_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='isAllowStyling' and count(parameter)=0]"
		public virtual unsafe bool AllowStyling {
			[Register ("isAllowStyling", "()Z", "GetIsAllowStylingHandler")]
			get {
				// The ID is looked up on class_ref even when the object is a subclass, because
				// only the virtual branch uses it.
				if (id_isAllowStyling == IntPtr.Zero)
					id_isAllowStyling = JNIEnv.GetMethodID (class_ref, "isAllowStyling", "()Z");
				// Example: for new HtmlSpanner(), GetType() equals ThresholdType and
				// CallBooleanMethod dispatches normally. For a managed subclass, a virtual call
				// would reach the peer's override and then this getter again, looping forever
				// whenever the override calls base.AllowStyling; the non-virtual call on
				// ThresholdClass runs HtmlSpanner's own Java method instead, with its ID looked up
				// on every such call rather than cached.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isAllowStyling);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isAllowStyling", "()Z"));
			}
			// Setter counterpart of the getter: the bool travels as a JValue and the same test on
			// GetType() chooses virtual or non-virtual dispatch.
			[Register ("setAllowStyling", "(Z)V", "GetSetAllowStyling_ZHandler")]
			set {
				if (id_setAllowStyling_Z == IntPtr.Zero)
					id_setAllowStyling_Z = JNIEnv.GetMethodID (class_ref, "setAllowStyling", "(Z)V");
				if (GetType () == ThresholdType) {
					JNIEnv.CallVoidMethod  (Handle, id_setAllowStyling_Z, new JValue (value));
				} else {
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAllowStyling", "(Z)V"), new JValue (value));
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to getFontResolver on a managed subclass, created on first
		/// request.
		/// </summary>
		static Delegate cb_getFontResolver;
		static Delegate GetGetFontResolverHandler ()
		{
			if (cb_getFontResolver == null)
				cb_getFontResolver = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetFontResolver));
			return cb_getFontResolver;
		}

		/// <summary>
		/// Returns the managed FontResolver to Java as a new local reference, which becomes the
		/// Java method's return value.
		/// </summary>
		static IntPtr n_GetFontResolver (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FontResolver);
		}

		/// <summary>
		/// Delegate for Java calls to setFontResolver on a managed subclass, created on first
		/// request.
		/// </summary>
		static Delegate cb_setFontResolver_Lnet_braremex_htmlspanner_FontResolver_;
		static Delegate GetSetFontResolver_Lnet_braremex_htmlspanner_FontResolver_Handler ()
		{
			if (cb_setFontResolver_Lnet_braremex_htmlspanner_FontResolver_ == null)
				cb_setFontResolver_Lnet_braremex_htmlspanner_FontResolver_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetFontResolver_Lnet_braremex_htmlspanner_FontResolver_));
			return cb_setFontResolver_Lnet_braremex_htmlspanner_FontResolver_;
		}

		static void n_SetFontResolver_Lnet_braremex_htmlspanner_FontResolver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The resolver argument is wrapped as IFontResolver without taking ownership, since
			// the reference belongs to the Java caller.
			global::Net.Braremex.Htmlspanner.IFontResolver p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.IFontResolver> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.FontResolver = p0;
		}

		/// <summary>
		/// Cached method IDs for getFontResolver and setFontResolver, looked up on first use.
		/// </summary>
		static IntPtr id_getFontResolver;
		static IntPtr id_setFontResolver_Lnet_braremex_htmlspanner_FontResolver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='getFontResolver' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.IFontResolver FontResolver {
			[Register ("getFontResolver", "()Lnet/braremex/htmlspanner/FontResolver;", "GetGetFontResolverHandler")]
			get {
				if (id_getFontResolver == IntPtr.Zero)
					id_getFontResolver = JNIEnv.GetMethodID (class_ref, "getFontResolver", "()Lnet/braremex/htmlspanner/FontResolver;");
				// The returned resolver is wrapped with TransferLocalRef, so the wrapper takes
				// over the local reference from the call and nothing needs deleting here.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.IFontResolver> (JNIEnv.CallObjectMethod  (Handle, id_getFontResolver), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.IFontResolver> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFontResolver", "()Lnet/braremex/htmlspanner/FontResolver;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setFontResolver", "(Lnet/braremex/htmlspanner/FontResolver;)V", "GetSetFontResolver_Lnet_braremex_htmlspanner_FontResolver_Handler")]
			set {
				// The setter passes the resolver as a JValue object reference; unlike the string
				// members, it creates no local reference that needs deleting.
				if (id_setFontResolver_Lnet_braremex_htmlspanner_FontResolver_ == IntPtr.Zero)
					id_setFontResolver_Lnet_braremex_htmlspanner_FontResolver_ = JNIEnv.GetMethodID (class_ref, "setFontResolver", "(Lnet/braremex/htmlspanner/FontResolver;)V");
				if (GetType () == ThresholdType) {
					JNIEnv.CallVoidMethod  (Handle, id_setFontResolver_Lnet_braremex_htmlspanner_FontResolver_, new JValue (value));
				} else {
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFontResolver", "(Lnet/braremex/htmlspanner/FontResolver;)V"), new JValue (value));
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to isStripExtraWhiteSpace on a managed subclass, created once.
		/// </summary>
		static Delegate cb_isStripExtraWhiteSpace;
		static Delegate GetIsStripExtraWhiteSpaceHandler ()
		{
			if (cb_isStripExtraWhiteSpace == null)
				cb_isStripExtraWhiteSpace = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsStripExtraWhiteSpace));
			return cb_isStripExtraWhiteSpace;
		}

		/// <summary>
		/// Java-to-managed path for isStripExtraWhiteSpace: wraps native__this without ownership
		/// and returns the virtual StripExtraWhiteSpace.
		/// </summary>
		static bool n_IsStripExtraWhiteSpace (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StripExtraWhiteSpace;
		}

		/// <summary>
		/// Delegate for Java calls to setStripExtraWhiteSpace, created the first time the runtime
		/// asks for it.
		/// </summary>
		static Delegate cb_setStripExtraWhiteSpace_Z;
		static Delegate GetSetStripExtraWhiteSpace_ZHandler ()
		{
			if (cb_setStripExtraWhiteSpace_Z == null)
				cb_setStripExtraWhiteSpace_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_SetStripExtraWhiteSpace_Z));
			return cb_setStripExtraWhiteSpace_Z;
		}

		/// <summary>
		/// Forwards a Java setStripExtraWhiteSpace call to the managed setter, where a subclass
		/// override can intercept it.
		/// </summary>
		static void n_SetStripExtraWhiteSpace_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StripExtraWhiteSpace = p0;
		}

		/// <summary>
		/// Cached IDs for the whitespace getter and setter; zero means not yet looked up.
		/// </summary>
		static IntPtr id_isStripExtraWhiteSpace;
		static IntPtr id_setStripExtraWhiteSpace_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='isStripExtraWhiteSpace' and count(parameter)=0]"
		public virtual unsafe bool StripExtraWhiteSpace {
			[Register ("isStripExtraWhiteSpace", "()Z", "GetIsStripExtraWhiteSpaceHandler")]
			get {
				if (id_isStripExtraWhiteSpace == IntPtr.Zero)
					id_isStripExtraWhiteSpace = JNIEnv.GetMethodID (class_ref, "isStripExtraWhiteSpace", "()Z");
				// Same dispatch rule as AllowStyling: virtual for a plain HtmlSpanner, non-virtual
				// on ThresholdClass for a subclass, which avoids re-entering an override that
				// calls base.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isStripExtraWhiteSpace);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isStripExtraWhiteSpace", "()Z"));
			}
			[Register ("setStripExtraWhiteSpace", "(Z)V", "GetSetStripExtraWhiteSpace_ZHandler")]
			set {
				if (id_setStripExtraWhiteSpace_Z == IntPtr.Zero)
					id_setStripExtraWhiteSpace_Z = JNIEnv.GetMethodID (class_ref, "setStripExtraWhiteSpace", "(Z)V");
				// The setter follows the same virtual or non-virtual choice as the getter, passing
				// the bool as a JValue.
				if (GetType () == ThresholdType) {
					JNIEnv.CallVoidMethod  (Handle, id_setStripExtraWhiteSpace_Z, new JValue (value));
				} else {
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStripExtraWhiteSpace", "(Z)V"), new JValue (value));
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to isUseColoursFromStyle on a managed subclass, created lazily.
		/// </summary>
		static Delegate cb_isUseColoursFromStyle;
		static Delegate GetIsUseColoursFromStyleHandler ()
		{
			if (cb_isUseColoursFromStyle == null)
				cb_isUseColoursFromStyle = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_IsUseColoursFromStyle));
			return cb_isUseColoursFromStyle;
		}

		/// <summary>
		/// Reads the virtual UseColoursFromStyle for a Java caller, so a managed override decides
		/// the answer.
		/// </summary>
		static bool n_IsUseColoursFromStyle (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UseColoursFromStyle;
		}

		/// <summary>
		/// Delegate for Java calls to setUseColoursFromStyle, created lazily and then reused.
		/// </summary>
		static Delegate cb_setUseColoursFromStyle_Z;
		static Delegate GetSetUseColoursFromStyle_ZHandler ()
		{
			if (cb_setUseColoursFromStyle_Z == null)
				cb_setUseColoursFromStyle_Z = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, bool> (n_SetUseColoursFromStyle_Z));
			return cb_setUseColoursFromStyle_Z;
		}

		/// <summary>
		/// Routes a Java setUseColoursFromStyle call into the managed setter.
		/// </summary>
		static void n_SetUseColoursFromStyle_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UseColoursFromStyle = p0;
		}

		/// <summary>
		/// Cached method IDs for the colour getter and setter.
		/// </summary>
		static IntPtr id_isUseColoursFromStyle;
		static IntPtr id_setUseColoursFromStyle_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='isUseColoursFromStyle' and count(parameter)=0]"
		public virtual unsafe bool UseColoursFromStyle {
			[Register ("isUseColoursFromStyle", "()Z", "GetIsUseColoursFromStyleHandler")]
			get {
				if (id_isUseColoursFromStyle == IntPtr.Zero)
					id_isUseColoursFromStyle = JNIEnv.GetMethodID (class_ref, "isUseColoursFromStyle", "()Z");
				// Virtual call for a plain HtmlSpanner; for a subclass the method ID is fetched
				// from ThresholdClass on every call and not cached.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isUseColoursFromStyle);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isUseColoursFromStyle", "()Z"));
			}
			[Register ("setUseColoursFromStyle", "(Z)V", "GetSetUseColoursFromStyle_ZHandler")]
			set {
				if (id_setUseColoursFromStyle_Z == IntPtr.Zero)
					id_setUseColoursFromStyle_Z = JNIEnv.GetMethodID (class_ref, "setUseColoursFromStyle", "(Z)V");
				// Setter dispatch mirrors the getter: the bool goes as a JValue through whichever
				// call the type test selects.
				if (GetType () == ThresholdType) {
					JNIEnv.CallVoidMethod  (Handle, id_setUseColoursFromStyle_Z, new JValue (value));
				} else {
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUseColoursFromStyle", "(Z)V"), new JValue (value));
				}
			}
		}

		/// <summary>
		/// Delegate for Java calls to fromHtml(InputStream) on a managed subclass.
		/// </summary>
		static Delegate cb_fromHtml_Ljava_io_InputStream_;
		static Delegate GetFromHtml_Ljava_io_InputStream_Handler ()
		{
			if (cb_fromHtml_Ljava_io_InputStream_ == null)
				cb_fromHtml_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_FromHtml_Ljava_io_InputStream_));
			return cb_fromHtml_Ljava_io_InputStream_;
		}

		/// <summary>
		/// Java hands over an InputStream; InputStreamInvoker presents it to managed code as a
		/// System.IO.Stream without taking the reference, and the resulting Spannable goes back as
		/// a new local reference.
		/// </summary>
		static IntPtr n_FromHtml_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromHtml (p0));
			return __ret;
		}

		static IntPtr id_fromHtml_Ljava_io_InputStream_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='fromHtml' and count(parameter)=1 and parameter[1][@type='java.io.InputStream']]"
		[Register ("fromHtml", "(Ljava/io/InputStream;)Landroid/text/Spannable;", "GetFromHtml_Ljava_io_InputStream_Handler")]
		public virtual unsafe global::Android.Text.ISpannable FromHtml (global::System.IO.Stream p0)
		{
			// The Stream overload converts its argument before calling Java and releases that
			// conversion afterwards.
			if (id_fromHtml_Ljava_io_InputStream_ == IntPtr.Zero)
				id_fromHtml_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "fromHtml", "(Ljava/io/InputStream;)Landroid/text/Spannable;");
			// InputStreamAdapter wraps the managed Stream as a Java InputStream and returns a
			// local reference that this method owns.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			global::Android.Text.ISpannable __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallObjectMethod  (Handle, id_fromHtml_Ljava_io_InputStream_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromHtml", "(Ljava/io/InputStream;)Landroid/text/Spannable;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Only the local reference to the adapter is deleted here; the Stream itself is not
			// closed by this code, and the Spannable returned by the call is owned by its wrapper
			// through TransferLocalRef.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java calls to fromHtml(InputStream, CancellationCallback) on a managed
		/// subclass.
		/// </summary>
		static Delegate cb_fromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		static Delegate GetFromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_Handler ()
		{
			if (cb_fromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ == null)
				cb_fromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr> (n_FromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_));
			return cb_fromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		}

		/// <summary>
		/// Unwraps both arguments without taking ownership: the stream through InputStreamInvoker
		/// and the callback as ICancellationCallback, which gives an invoker when the Java object
		/// has no managed peer.
		/// </summary>
		static IntPtr n_FromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.IO.Stream p0 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback p1 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromHtml (p0, p1));
			return __ret;
		}

		static IntPtr id_fromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='fromHtml' and count(parameter)=2 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='net.braremex.htmlspanner.HtmlSpanner.CancellationCallback']]"
		[Register ("fromHtml", "(Ljava/io/InputStream;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;", "GetFromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_Handler")]
		public virtual unsafe global::Android.Text.ISpannable FromHtml (global::System.IO.Stream p0, global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback p1)
		{
			// Like the one-argument Stream overload, except that the callback is passed straight
			// through as a JValue object reference.
			if (id_fromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ == IntPtr.Zero)
				id_fromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ = JNIEnv.GetMethodID (class_ref, "fromHtml", "(Ljava/io/InputStream;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;");
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			global::Android.Text.ISpannable __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallObjectMethod  (Handle, id_fromHtml_Ljava_io_InputStream_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromHtml", "(Ljava/io/InputStream;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;"), new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			// Only the adapter's local reference needs deleting; the callback was passed as an
			// existing object reference and no new one was made for it.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java calls to fromHtml(Reader) on a managed subclass.
		/// </summary>
		static Delegate cb_fromHtml_Ljava_io_Reader_;
		static Delegate GetFromHtml_Ljava_io_Reader_Handler ()
		{
			if (cb_fromHtml_Ljava_io_Reader_ == null)
				cb_fromHtml_Ljava_io_Reader_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_FromHtml_Ljava_io_Reader_));
			return cb_fromHtml_Ljava_io_Reader_;
		}

		/// <summary>
		/// A Java Reader is already a Java object, so it is only wrapped as Java.IO.Reader, with no
		/// stream adapter.
		/// </summary>
		static IntPtr n_FromHtml_Ljava_io_Reader_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Reader p0 = global::Java.Lang.Object.GetObject<global::Java.IO.Reader> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromHtml (p0));
			return __ret;
		}

		static IntPtr id_fromHtml_Ljava_io_Reader_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='fromHtml' and count(parameter)=1 and parameter[1][@type='java.io.Reader']]"
		[Register ("fromHtml", "(Ljava/io/Reader;)Landroid/text/Spannable;", "GetFromHtml_Ljava_io_Reader_Handler")]
		public virtual unsafe global::Android.Text.ISpannable FromHtml (global::Java.IO.Reader p0)
		{
			// No conversion step: the Reader is passed directly as a JValue, so this overload has
			// no local reference to delete after the call.
			if (id_fromHtml_Ljava_io_Reader_ == IntPtr.Zero)
				id_fromHtml_Ljava_io_Reader_ = JNIEnv.GetMethodID (class_ref, "fromHtml", "(Ljava/io/Reader;)Landroid/text/Spannable;");
			global::Android.Text.ISpannable __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallObjectMethod  (Handle, id_fromHtml_Ljava_io_Reader_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromHtml", "(Ljava/io/Reader;)Landroid/text/Spannable;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java calls to fromHtml(Reader, CancellationCallback) on a managed subclass.
		/// </summary>
		static Delegate cb_fromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		static Delegate GetFromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_Handler ()
		{
			if (cb_fromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ == null)
				cb_fromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr> (n_FromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_));
			return cb_fromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		}

		/// <summary>
		/// Wraps the reader and the callback without ownership and calls the virtual two-argument
		/// FromHtml.
		/// </summary>
		static IntPtr n_FromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.Reader p0 = global::Java.Lang.Object.GetObject<global::Java.IO.Reader> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback p1 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromHtml (p0, p1));
			return __ret;
		}

		static IntPtr id_fromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='fromHtml' and count(parameter)=2 and parameter[1][@type='java.io.Reader'] and parameter[2][@type='net.braremex.htmlspanner.HtmlSpanner.CancellationCallback']]"
		[Register ("fromHtml", "(Ljava/io/Reader;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;", "GetFromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_Handler")]
		public virtual unsafe global::Android.Text.ISpannable FromHtml (global::Java.IO.Reader p0, global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback p1)
		{
			// Both arguments are Java objects already and go directly as JValue references; the
			// result is wrapped with TransferLocalRef.
			if (id_fromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ == IntPtr.Zero)
				id_fromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ = JNIEnv.GetMethodID (class_ref, "fromHtml", "(Ljava/io/Reader;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;");
			global::Android.Text.ISpannable __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallObjectMethod  (Handle, id_fromHtml_Ljava_io_Reader_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromHtml", "(Ljava/io/Reader;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;"), new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java calls to fromHtml(String) on a managed subclass.
		/// </summary>
		static Delegate cb_fromHtml_Ljava_lang_String_;
		static Delegate GetFromHtml_Ljava_lang_String_Handler ()
		{
			if (cb_fromHtml_Ljava_lang_String_ == null)
				cb_fromHtml_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_FromHtml_Ljava_lang_String_));
			return cb_fromHtml_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into a managed string without taking the reference, then returns
		/// the Spannable as a new local reference.
		/// </summary>
		static IntPtr n_FromHtml_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromHtml (p0));
			return __ret;
		}

		static IntPtr id_fromHtml_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='fromHtml' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromHtml", "(Ljava/lang/String;)Landroid/text/Spannable;", "GetFromHtml_Ljava_lang_String_Handler")]
		public virtual unsafe global::Android.Text.ISpannable FromHtml (string p0)
		{
			// The string overload must copy its argument into a Java string before the call.
			if (id_fromHtml_Ljava_lang_String_ == IntPtr.Zero)
				id_fromHtml_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fromHtml", "(Ljava/lang/String;)Landroid/text/Spannable;");
			// NewString makes a Java copy of the managed string as a local reference owned by this
			// method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Android.Text.ISpannable __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallObjectMethod  (Handle, id_fromHtml_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromHtml", "(Ljava/lang/String;)Landroid/text/Spannable;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The Java string copy is deleted once Java has returned, so repeated calls do not
			// fill the local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java calls to fromHtml(String, CancellationCallback) on a managed subclass.
		/// </summary>
		static Delegate cb_fromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		static Delegate GetFromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_Handler ()
		{
			if (cb_fromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ == null)
				cb_fromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr> (n_FromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_));
			return cb_fromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		}

		/// <summary>
		/// Copies the string, wraps the callback without ownership, and calls the virtual
		/// two-argument string overload.
		/// </summary>
		static IntPtr n_FromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback p1 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromHtml (p0, p1));
			return __ret;
		}

		static IntPtr id_fromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='fromHtml' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='net.braremex.htmlspanner.HtmlSpanner.CancellationCallback']]"
		[Register ("fromHtml", "(Ljava/lang/String;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;", "GetFromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_Handler")]
		public virtual unsafe global::Android.Text.ISpannable FromHtml (string p0, global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback p1)
		{
			// Combines the string handling of the one-argument overload with a callback passed
			// directly as an object reference.
			if (id_fromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ == IntPtr.Zero)
				id_fromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ = JNIEnv.GetMethodID (class_ref, "fromHtml", "(Ljava/lang/String;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Android.Text.ISpannable __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallObjectMethod  (Handle, id_fromHtml_Ljava_lang_String_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_, new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromHtml", "(Ljava/lang/String;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;"), new JValue (native_p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			// Only the string copy made above is released; the callback reference belongs to the
			// caller.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java calls to fromTagNode on a managed subclass.
		/// </summary>
		static Delegate cb_fromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		static Delegate GetFromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_Handler ()
		{
			if (cb_fromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ == null)
				cb_fromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr> (n_FromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_));
			return cb_fromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		}

		/// <summary>
		/// Wraps the HtmlCleaner TagNode and the callback without ownership before calling the
		/// virtual FromTagNode.
		/// </summary>
		static IntPtr n_FromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Htmlcleaner.TagNode p0 = global::Java.Lang.Object.GetObject<global::Org.Htmlcleaner.TagNode> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback p1 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromTagNode (p0, p1));
			return __ret;
		}

		static IntPtr id_fromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='fromTagNode' and count(parameter)=2 and parameter[1][@type='org.htmlcleaner.TagNode'] and parameter[2][@type='net.braremex.htmlspanner.HtmlSpanner.CancellationCallback']]"
		[Register ("fromTagNode", "(Lorg/htmlcleaner/TagNode;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;", "GetFromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_Handler")]
		public virtual unsafe global::Android.Text.ISpannable FromTagNode (global::Org.Htmlcleaner.TagNode p0, global::Net.Braremex.Htmlspanner.HtmlSpanner.ICancellationCallback p1)
		{
			// Takes a node already parsed by HtmlCleaner instead of raw HTML; both arguments are
			// Java objects, so nothing is created or deleted around the call.
			if (id_fromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ == IntPtr.Zero)
				id_fromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_ = JNIEnv.GetMethodID (class_ref, "fromTagNode", "(Lorg/htmlcleaner/TagNode;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;");
			global::Android.Text.ISpannable __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallObjectMethod  (Handle, id_fromTagNode_Lorg_htmlcleaner_TagNode_Lnet_braremex_htmlspanner_HtmlSpanner_CancellationCallback_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Text.ISpannable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromTagNode", "(Lorg/htmlcleaner/TagNode;Lnet/braremex/htmlspanner/HtmlSpanner$CancellationCallback;)Landroid/text/Spannable;"), new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java calls to getFont on a managed subclass.
		/// </summary>
		static Delegate cb_getFont_Ljava_lang_String_;
		static Delegate GetGetFont_Ljava_lang_String_Handler ()
		{
			if (cb_getFont_Ljava_lang_String_ == null)
				cb_getFont_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_GetFont_Ljava_lang_String_));
			return cb_getFont_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the name argument to a managed string, calls the virtual GetFont and returns the
		/// FontFamily as a local reference.
		/// </summary>
		static IntPtr n_GetFont_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFont (p0));
			return __ret;
		}

		static IntPtr id_getFont_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='getFont' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;", "GetGetFont_Ljava_lang_String_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.FontFamily GetFont (string p0)
		{
			// GetFont maps a string to a FontFamily on the Java side, with the same string copy
			// and cleanup as the string FromHtml overloads.
			if (id_getFont_Ljava_lang_String_ == IntPtr.Zero)
				id_getFont_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Net.Braremex.Htmlspanner.FontFamily __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod  (Handle, id_getFont_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFont", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/FontFamily;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The string copy is released after the call; the FontFamily wrapper owns the returned
			// reference.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java calls to getHandlerFor on a managed subclass.
		/// </summary>
		static Delegate cb_getHandlerFor_Ljava_lang_String_;
		static Delegate GetGetHandlerFor_Ljava_lang_String_Handler ()
		{
			if (cb_getHandlerFor_Ljava_lang_String_ == null)
				cb_getHandlerFor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_GetHandlerFor_Ljava_lang_String_));
			return cb_getHandlerFor_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the key string and returns whatever TagNodeHandler the virtual GetHandlerFor
		/// yields, as a local reference.
		/// </summary>
		static IntPtr n_GetHandlerFor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetHandlerFor (p0));
			return __ret;
		}

		static IntPtr id_getHandlerFor_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='getHandlerFor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getHandlerFor", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/TagNodeHandler;", "GetGetHandlerFor_Ljava_lang_String_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.TagNodeHandler GetHandlerFor (string p0)
		{
			// Looks up a TagNodeHandler by string key in Java; the key is copied into a Java
			// string for the call and deleted afterwards.
			if (id_getHandlerFor_Ljava_lang_String_ == IntPtr.Zero)
				id_getHandlerFor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getHandlerFor", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/TagNodeHandler;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Net.Braremex.Htmlspanner.TagNodeHandler __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (JNIEnv.CallObjectMethod  (Handle, id_getHandlerFor_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHandlerFor", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/TagNodeHandler;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java calls to registerHandler on a managed subclass; it returns nothing, so
		/// the delegate is an Action.
		/// </summary>
		static Delegate cb_registerHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_;
		static Delegate GetRegisterHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_Handler ()
		{
			if (cb_registerHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_ == null)
				cb_registerHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_RegisterHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_));
			return cb_registerHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_;
		}

		/// <summary>
		/// Wraps the key string and the TagNodeHandler without taking either reference and calls
		/// the virtual RegisterHandler; there is no result to send back.
		/// </summary>
		static void n_RegisterHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Net.Braremex.Htmlspanner.TagNodeHandler p1 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.TagNodeHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RegisterHandler (p0, p1);
		}

		static IntPtr id_registerHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='registerHandler' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='net.braremex.htmlspanner.TagNodeHandler']]"
		[Register ("registerHandler", "(Ljava/lang/String;Lnet/braremex/htmlspanner/TagNodeHandler;)V", "GetRegisterHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_Handler")]
		public virtual unsafe void RegisterHandler (string p0, global::Net.Braremex.Htmlspanner.TagNodeHandler p1)
		{
			// Registers a TagNodeHandler under a string key in the Java object; only the key needs
			// a Java copy, while the handler goes as an existing object reference.
			if (id_registerHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_ == IntPtr.Zero)
				id_registerHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_ = JNIEnv.GetMethodID (class_ref, "registerHandler", "(Ljava/lang/String;Lnet/braremex/htmlspanner/TagNodeHandler;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_registerHandler_Ljava_lang_String_Lnet_braremex_htmlspanner_TagNodeHandler_, new JValue (native_p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "registerHandler", "(Ljava/lang/String;Lnet/braremex/htmlspanner/TagNodeHandler;)V"), new JValue (native_p0), new JValue (p1));
			// Deletes the key copy; the handler reference stays with its managed wrapper.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate for Java calls to unregisterHandler on a managed subclass.
		/// </summary>
		static Delegate cb_unregisterHandler_Ljava_lang_String_;
		static Delegate GetUnregisterHandler_Ljava_lang_String_Handler ()
		{
			if (cb_unregisterHandler_Ljava_lang_String_ == null)
				cb_unregisterHandler_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_UnregisterHandler_Ljava_lang_String_));
			return cb_unregisterHandler_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the key and calls the virtual UnregisterHandler, so a managed override sees
		/// removals made from Java.
		/// </summary>
		static void n_UnregisterHandler_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.HtmlSpanner __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.HtmlSpanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UnregisterHandler (p0);
		}

		static IntPtr id_unregisterHandler_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='net.braremex.htmlspanner']/class[@name='HtmlSpanner']/method[@name='unregisterHandler' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("unregisterHandler", "(Ljava/lang/String;)V", "GetUnregisterHandler_Ljava_lang_String_Handler")]
		public virtual unsafe void UnregisterHandler (string p0)
		{
			// Removes the handler registered under the key on the Java side, using the same string
			// copy, dispatch choice and cleanup as RegisterHandler.
			if (id_unregisterHandler_Ljava_lang_String_ == IntPtr.Zero)
				id_unregisterHandler_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "unregisterHandler", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_unregisterHandler_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unregisterHandler", "(Ljava/lang/String;)V"), new JValue (native_p0));
			// Releases the Java copy of the key on both dispatch paths, as the other string-taking
			// members do.
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
