/*
 * Exposes the Java Style class and its five nested Java enums to C# through JNI. Each Java getter
 * or setter is paired with a cached method ID, a public managed member that calls into Java, and a
 * static handler plus n_ callback that Java uses to reach a managed override. Managed calls
 * dispatch virtually when the instance is exactly Style, and nonvirtually through ThresholdClass
 * otherwise. Class handles, method IDs, field IDs and callback delegates are looked up on first
 * use and kept in static fields shared by all instances.
 */
using System;
using Android.Runtime;

namespace Net.Braremex.Htmlspanner.Style
{
		// Metadata.xml XPath class reference: path="/api/package[@name='htmlspanner']/class[@name='Style']"
	[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/Style", DoNotGenerateAcw=true)]
	public class Style : global::Java.Lang.Object {
		/// <summary>
		/// Global reference to the Java Style class. It stays zero until class_ref is first read,
		/// then FindClass fills it through the ref argument, so every instance shares one lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID in the outer class is resolved against this handle. The slash-separated
		/// class name must match the Java class exactly, and a wrong name only shows up on the
		/// first use of a member, because the lookup is lazy.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass return the stored handle when it
				// is already non-zero, and store a new one when it is still zero.
				return JNIEnv.FindClass ("net/braremex/htmlspanner/style/Style", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class whose own method bodies the nonvirtual calls below run. Because it
		/// returns Style's class even for a C# subclass, a subclass override that calls base
		/// reaches Style's Java code instead of its own override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each member compares GetType() with this value. For a plain Style they are equal and the
		/// virtual path runs; for any C# subclass they differ and the nonvirtual path through
		/// ThresholdClass runs.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Style); }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists, such as the Style a
		/// setter returns. The transfer flag tells the wrapper whether it takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected Style (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is resolved on the first construction
		/// of an exact Style and reused after that; building a subclass never reads it.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Creates a new Java object behind this wrapper. The base call starts the wrapper with no
		/// handle and no ownership; the body then either keeps a handle bound earlier or allocates
		/// an object of the right Java class.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public Style () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a Java object was bound to this instance before the
			// body ran, so the constructor returns and does not allocate a second one.
			if (Handle != IntPtr.Zero)
				return;
	
			try {
	
				// For a C# subclass the Java object is created from the managed type, so its Java
				// class is the one tied to that subclass and Java calls to overridden members come
				// back to managed code. Using id_ctor instead would create a plain Style with no
				// such link.
				if (GetType () != typeof (Style)) {
					// The handle is stored with TransferLocalRef before the Java constructor runs,
					// so the wrapper takes ownership of the local reference that
					// StartCreateInstance returned.
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					// StartCreateInstance only allocates the object; FinishCreateInstance then
					// runs the Java "()V" constructor on it. The return that follows keeps the
					// exact-type path below from creating another object.
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
	
				// Zero means the ID has not been resolved yet. After the first exact Style is
				// built, every later one reuses the cached ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// Exact Style path: allocate an object of the Java Style class itself and take
				// ownership of the returned local reference.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor, through the cached ID, on the object just
				// allocated. This completes the two-step create.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of getBackgroundColor. The handler below builds it
		/// once and keeps it in this static field, so later requests get the same object and it
		/// stays reachable.
		/// </summary>
		static Delegate cb_getBackgroundColor;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third string of the Register attribute on the BackgroundColor getter. The
		/// runtime looks it up by that name when a C# subclass overrides BackgroundColor and its
		/// Java class needs a native method bound, so no C# code calls it directly.
		/// </summary>
		static Delegate GetGetBackgroundColorHandler ()
		{
			// The cast fixes the JNI shape of the callback: the environment pointer and the Java
			// this come in, and one object reference goes out.
			if (cb_getBackgroundColor == null)
				cb_getBackgroundColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBackgroundColor);
			return cb_getBackgroundColor;
		}

		/// <summary>
		/// Entry point when Java calls getBackgroundColor on an object whose managed type overrides
		/// it. It finds the managed instance for native__this, reads the virtual property so the
		/// override runs, and turns the result into a reference Java can use.
		/// </summary>
		static IntPtr n_GetBackgroundColor (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this reference belongs to the Java caller's frame;
			// the wrapper must neither delete it nor take it over.
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the returned Integer, or a null
			// reference when the property returns null.
			return JNIEnv.ToLocalJniHandle (__this.BackgroundColor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getBackgroundColor on Style's Java class. It stays zero until the first
		/// exact-type read.
		/// </summary>
		static IntPtr id_getBackgroundColor;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getBackgroundColor' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Integer BackgroundColor {
			// The name and the signature "()Ljava/lang/Integer;" must match the Java method
			// exactly: no arguments and a boxed java.lang.Integer result, which can be null,
			// unlike a primitive int.
			[Register ("getBackgroundColor", "()Ljava/lang/Integer;", "GetGetBackgroundColorHandler")]
			get {
				// Resolved once from class_ref and then reused. Only the virtual branch uses the
				// cached ID.
				if (id_getBackgroundColor == IntPtr.Zero)
					id_getBackgroundColor = JNIEnv.GetMethodID (class_ref, "getBackgroundColor", "()Ljava/lang/Integer;");
				// For an exact Style, CallObjectMethod dispatches virtually in Java. For a
				// subclass, CallNonvirtualObjectMethod runs Style's own getBackgroundColor, so a
				// managed override that calls base does not loop back into itself; that branch
				// resolves its method ID against ThresholdClass on every call. In both branches
				// TransferLocalRef hands the returned local reference to the wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getBackgroundColor), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBackgroundColor", "()Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached callback delegate for getBorderColor. It is filled on the first handler request
		/// and shared by every subclass that overrides BorderColor.
		/// </summary>
		static Delegate cb_getBorderColor;
#pragma warning disable 0169
		/// <summary>
		/// Bound by name from the Register attribute on BorderColor. It returns the cached delegate
		/// and creates it only while the field is still null.
		/// </summary>
		static Delegate GetGetBorderColorHandler ()
		{
			if (cb_getBorderColor == null)
				cb_getBorderColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBorderColor);
			return cb_getBorderColor;
		}

		/// <summary>
		/// Java reaches this when a subclass's Java class forwards getBorderColor. The managed
		/// BorderColor property is read virtually, so a C# override supplies the value.
		/// </summary>
		static IntPtr n_GetBorderColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned local reference is new and goes to the Java caller; a null Integer
			// becomes a null Java reference.
			return JNIEnv.ToLocalJniHandle (__this.BorderColor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getBorderColor, resolved once against Style's class. It is looked up the
		/// same way as getBackgroundColor.
		/// </summary>
		static IntPtr id_getBorderColor;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getBorderColor' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Integer BorderColor {
			// Register ties this getter to the Java getBorderColor, with signature
			// "()Ljava/lang/Integer;", and to GetGetBorderColorHandler. Renaming either side
			// without the other breaks the binding.
			[Register ("getBorderColor", "()Ljava/lang/Integer;", "GetGetBorderColorHandler")]
			get {
				if (id_getBorderColor == IntPtr.Zero)
					id_getBorderColor = JNIEnv.GetMethodID (class_ref, "getBorderColor", "()Ljava/lang/Integer;");
				// Same dispatch choice as BackgroundColor: an exact Style calls virtually through
				// the cached ID, and a subclass calls Style's Java body nonvirtually. The result
				// wraps a java.lang.Integer that may be null.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getBorderColor), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBorderColor", "()Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getBorderWidth. This group returns a StyleValue instead of an
		/// Integer, but the delegate shape is the same because both are object references.
		/// </summary>
		static Delegate cb_getBorderWidth;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on BorderWidth. It creates the wrapper delegate only on
		/// the first request.
		/// </summary>
		static Delegate GetGetBorderWidthHandler ()
		{
			if (cb_getBorderWidth == null)
				cb_getBorderWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBorderWidth);
			return cb_getBorderWidth;
		}

		/// <summary>
		/// Looks up the managed Style for the Java this and returns its BorderWidth, so a subclass
		/// override of BorderWidth answers Java calls.
		/// </summary>
		static IntPtr n_GetBorderWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a new local reference to the StyleValue's Java object, or a null
			// reference for a null value.
			return JNIEnv.ToLocalJniHandle (__this.BorderWidth);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getBorderWidth. The descriptor it is looked up with must equal the one in
		/// the Register attribute above the getter.
		/// </summary>
		static IntPtr id_getBorderWidth;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getBorderWidth' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue BorderWidth {
			// The attribute's third string must name GetGetBorderWidthHandler exactly, because the
			// runtime finds the handler by that name when it binds overrides.
			[Register ("getBorderWidth", "()Lnet/braremex/htmlspanner/style/StyleValue;", "GetGetBorderWidthHandler")]
			get {
				// The result descriptor names the Java type
				// net/braremex/htmlspanner/style/StyleValue. It must change together with the
				// C# return type.
				if (id_getBorderWidth == IntPtr.Zero)
					id_getBorderWidth = JNIEnv.GetMethodID (class_ref, "getBorderWidth", "()Lnet/braremex/htmlspanner/style/StyleValue;");
				// GetObject with TransferLocalRef wraps the Java StyleValue in its C# type and
				// takes over the local reference. The subclass branch skips Java virtual dispatch,
				// so a base call from an override reaches Style's own getBorderWidth.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallObjectMethod  (Handle, id_getBorderWidth), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBorderWidth", "()Lnet/braremex/htmlspanner/style/StyleValue;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getColor callback. It stays null until GetGetColorHandler first
		/// runs.
		/// </summary>
		static Delegate cb_getColor;
#pragma warning disable 0169
		/// <summary>
		/// Returns the same delegate on every call after the first. The static field keeps it
		/// reachable for as long as the type is loaded.
		/// </summary>
		static Delegate GetGetColorHandler ()
		{
			if (cb_getColor == null)
				cb_getColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetColor);
			return cb_getColor;
		}

		/// <summary>
		/// Java-side entry for getColor. It reads the managed Color property through normal virtual
		/// dispatch and hands the boxed Integer back to Java.
		/// </summary>
		static IntPtr n_GetColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Ownership of the new local reference passes to the Java caller; the managed wrapper
			// keeps its own reference.
			return JNIEnv.ToLocalJniHandle (__this.Color);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached getColor ID, resolved against Style's class on the first exact-type access.
		/// </summary>
		static IntPtr id_getColor;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getColor' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Integer Color {
			// getColor has the same "()Ljava/lang/Integer;" signature as the two other color
			// getters, but each is still looked up by its own name.
			[Register ("getColor", "()Ljava/lang/Integer;", "GetGetColorHandler")]
			get {
				if (id_getColor == IntPtr.Zero)
					id_getColor = JNIEnv.GetMethodID (class_ref, "getColor", "()Ljava/lang/Integer;");
				// Virtual call for an exact Style, nonvirtual call to Style's Java getColor for a
				// subclass. The returned Integer may be null, so callers need to check it before
				// reading its int value.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getColor), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getColor", "()Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getFontFamily callback. Its result type sits one package above
		/// Style, which changes only the descriptors, not the delegate shape.
		/// </summary>
		static Delegate cb_getFontFamily;
#pragma warning disable 0169
		/// <summary>
		/// Registered by name through the attribute on FontFamily and built lazily, like the other
		/// handlers.
		/// </summary>
		static Delegate GetGetFontFamilyHandler ()
		{
			if (cb_getFontFamily == null)
				cb_getFontFamily = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFontFamily);
			return cb_getFontFamily;
		}

		/// <summary>
		/// Java calls this for getFontFamily on an object that has a managed override. The
		/// override's FontFamily is returned as a fresh local reference.
		/// </summary>
		static IntPtr n_GetFontFamily (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null FontFamily from the override reaches Java as a null reference.
			return JNIEnv.ToLocalJniHandle (__this.FontFamily);
		}
#pragma warning restore 0169

		/// <summary>
		/// Typed as FontFamily from the parent namespace rather than a nested type. That is why it
		/// can be a property, unlike the members backed by the nested enums. Its descriptor is
		/// net/braremex/htmlspanner/FontFamily, outside the style package.
		/// </summary>
		static IntPtr id_getFontFamily;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getFontFamily' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.FontFamily FontFamily {
			// The signature "()Lnet/braremex/htmlspanner/FontFamily;" points outside the style
			// package, so it and the two lookups below must change together if that Java class
			// moves.
			[Register ("getFontFamily", "()Lnet/braremex/htmlspanner/FontFamily;", "GetGetFontFamilyHandler")]
			get {
				// Resolved against Style's class, not FontFamily's, because the method is declared
				// on Style.
				if (id_getFontFamily == IntPtr.Zero)
					id_getFontFamily = JNIEnv.GetMethodID (class_ref, "getFontFamily", "()Lnet/braremex/htmlspanner/FontFamily;");
				// Chooses virtual or nonvirtual dispatch as the other getters do, then wraps the
				// Java object as the C# FontFamily type and takes ownership of the local
				// reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallObjectMethod  (Handle, id_getFontFamily), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFontFamily", "()Lnet/braremex/htmlspanner/FontFamily;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getFontSize. It is built once and kept for all later registrations.
		/// </summary>
		static Delegate cb_getFontSize;
#pragma warning disable 0169
		/// <summary>
		/// Handler named by the Register attribute on FontSize; the runtime calls it only when an
		/// override needs binding.
		/// </summary>
		static Delegate GetGetFontSizeHandler ()
		{
			if (cb_getFontSize == null)
				cb_getFontSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFontSize);
			return cb_getFontSize;
		}

		/// <summary>
		/// Runs the managed FontSize getter for the Java this, so Java sees the value from a
		/// subclass's override.
		/// </summary>
		static IntPtr n_GetFontSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FontSize);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached getFontSize ID. FontSize, BorderWidth, TextIndent and the four margins all return
		/// StyleValue and follow this lookup pattern under different names.
		/// </summary>
		static IntPtr id_getFontSize;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getFontSize' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue FontSize {
			// Signature: no arguments, returning the StyleValue class. It must match both
			// GetMethodID calls below character for character.
			[Register ("getFontSize", "()Lnet/braremex/htmlspanner/style/StyleValue;", "GetGetFontSizeHandler")]
			get {
				if (id_getFontSize == IntPtr.Zero)
					id_getFontSize = JNIEnv.GetMethodID (class_ref, "getFontSize", "()Lnet/braremex/htmlspanner/style/StyleValue;");
				// The result comes back wrapped as StyleValue, and the wrapper takes the local
				// reference; a null from Java stays null.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallObjectMethod  (Handle, id_getFontSize), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFontSize", "()Lnet/braremex/htmlspanner/style/StyleValue;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate cache for getMarginBottom. It is filled on the first request and never
		/// cleared.
		/// </summary>
		static Delegate cb_getMarginBottom;
#pragma warning disable 0169
		static Delegate GetGetMarginBottomHandler ()
		{
			if (cb_getMarginBottom == null)
				cb_getMarginBottom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMarginBottom);
			return cb_getMarginBottom;
		}

		/// <summary>
		/// Called from Java for getMarginBottom on a managed subclass instance. It reads
		/// MarginBottom virtually and returns a new local reference.
		/// </summary>
		static IntPtr n_GetMarginBottom (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MarginBottom);
		}
#pragma warning restore 0169

		/// <summary>
		/// getMarginBottom ID, cached on the first exact-type use.
		/// </summary>
		static IntPtr id_getMarginBottom;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getMarginBottom' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue MarginBottom {
			[Register ("getMarginBottom", "()Lnet/braremex/htmlspanner/style/StyleValue;", "GetGetMarginBottomHandler")]
			get {
				if (id_getMarginBottom == IntPtr.Zero)
					id_getMarginBottom = JNIEnv.GetMethodID (class_ref, "getMarginBottom", "()Lnet/braremex/htmlspanner/style/StyleValue;");
				// An exact Style calls getMarginBottom virtually; a subclass calls Style's body
				// nonvirtually, with that ID fetched from ThresholdClass on each call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallObjectMethod  (Handle, id_getMarginBottom), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMarginBottom", "()Lnet/braremex/htmlspanner/style/StyleValue;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate cache for getMarginLeft, shared by every overriding subclass.
		/// </summary>
		static Delegate cb_getMarginLeft;
#pragma warning disable 0169
		static Delegate GetGetMarginLeftHandler ()
		{
			if (cb_getMarginLeft == null)
				cb_getMarginLeft = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMarginLeft);
			return cb_getMarginLeft;
		}

		/// <summary>
		/// Java's route into a managed MarginLeft override. The peer lookup does not take ownership
		/// of the Java this.
		/// </summary>
		static IntPtr n_GetMarginLeft (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MarginLeft);
		}
#pragma warning restore 0169

		/// <summary>
		/// getMarginLeft ID. It stays zero until the first read on an exact Style.
		/// </summary>
		static IntPtr id_getMarginLeft;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getMarginLeft' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue MarginLeft {
			[Register ("getMarginLeft", "()Lnet/braremex/htmlspanner/style/StyleValue;", "GetGetMarginLeftHandler")]
			get {
				if (id_getMarginLeft == IntPtr.Zero)
					id_getMarginLeft = JNIEnv.GetMethodID (class_ref, "getMarginLeft", "()Lnet/braremex/htmlspanner/style/StyleValue;");
				// The StyleValue result is wrapped with TransferLocalRef in both branches; only
				// the dispatch kind differs.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallObjectMethod  (Handle, id_getMarginLeft), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMarginLeft", "()Lnet/braremex/htmlspanner/style/StyleValue;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate cache for getMarginRight, created by its handler on first request.
		/// </summary>
		static Delegate cb_getMarginRight;
#pragma warning disable 0169
		static Delegate GetGetMarginRightHandler ()
		{
			if (cb_getMarginRight == null)
				cb_getMarginRight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMarginRight);
			return cb_getMarginRight;
		}

		/// <summary>
		/// Reads MarginRight on the managed peer so an override decides what Java receives for
		/// getMarginRight.
		/// </summary>
		static IntPtr n_GetMarginRight (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MarginRight);
		}
#pragma warning restore 0169

		/// <summary>
		/// getMarginRight ID, resolved once against class_ref.
		/// </summary>
		static IntPtr id_getMarginRight;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getMarginRight' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue MarginRight {
			[Register ("getMarginRight", "()Lnet/braremex/htmlspanner/style/StyleValue;", "GetGetMarginRightHandler")]
			get {
				if (id_getMarginRight == IntPtr.Zero)
					id_getMarginRight = JNIEnv.GetMethodID (class_ref, "getMarginRight", "()Lnet/braremex/htmlspanner/style/StyleValue;");
				// Dispatch is chosen by exact type, as for the other margins. A subclass reaches
				// Style's own getMarginRight body, not its managed override.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallObjectMethod  (Handle, id_getMarginRight), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMarginRight", "()Lnet/braremex/htmlspanner/style/StyleValue;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate cache for getMarginTop, which completes the four margin getters.
		/// </summary>
		static Delegate cb_getMarginTop;
#pragma warning disable 0169
		static Delegate GetGetMarginTopHandler ()
		{
			if (cb_getMarginTop == null)
				cb_getMarginTop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMarginTop);
			return cb_getMarginTop;
		}

		/// <summary>
		/// Java entry for getMarginTop on an overriding subclass. The managed value is returned as
		/// a new local reference, or null.
		/// </summary>
		static IntPtr n_GetMarginTop (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MarginTop);
		}
#pragma warning restore 0169

		/// <summary>
		/// getMarginTop ID, cached after the first exact-type read.
		/// </summary>
		static IntPtr id_getMarginTop;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getMarginTop' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue MarginTop {
			[Register ("getMarginTop", "()Lnet/braremex/htmlspanner/style/StyleValue;", "GetGetMarginTopHandler")]
			get {
				if (id_getMarginTop == IntPtr.Zero)
					id_getMarginTop = JNIEnv.GetMethodID (class_ref, "getMarginTop", "()Lnet/braremex/htmlspanner/style/StyleValue;");
				// Virtual call through the cached ID for an exact Style, nonvirtual call through a
				// fresh lookup on ThresholdClass otherwise.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallObjectMethod  (Handle, id_getMarginTop), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMarginTop", "()Lnet/braremex/htmlspanner/style/StyleValue;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate cache for getTextIndent, built lazily by the handler below.
		/// </summary>
		static Delegate cb_getTextIndent;
#pragma warning disable 0169
		static Delegate GetGetTextIndentHandler ()
		{
			if (cb_getTextIndent == null)
				cb_getTextIndent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextIndent);
			return cb_getTextIndent;
		}

		/// <summary>
		/// Forwards a Java getTextIndent call to the managed TextIndent property, so a C# override
		/// answers it.
		/// </summary>
		static IntPtr n_GetTextIndent (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TextIndent);
		}
#pragma warning restore 0169

		/// <summary>
		/// getTextIndent ID, shared by every exact-type read after the first.
		/// </summary>
		static IntPtr id_getTextIndent;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getTextIndent' and count(parameter)=0]"
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.StyleValue TextIndent {
			// Its signature matches the other StyleValue getters except for the method name, which
			// is what tells the lookups apart.
			[Register ("getTextIndent", "()Lnet/braremex/htmlspanner/style/StyleValue;", "GetGetTextIndentHandler")]
			get {
				if (id_getTextIndent == IntPtr.Zero)
					id_getTextIndent = JNIEnv.GetMethodID (class_ref, "getTextIndent", "()Lnet/braremex/htmlspanner/style/StyleValue;");
				// Wraps the Java StyleValue and takes its local reference; for a subclass the
				// nonvirtual call keeps a base call from an override out of a loop.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallObjectMethod  (Handle, id_getTextIndent), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTextIndent", "()Lnet/braremex/htmlspanner/style/StyleValue;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getBorderStyle callback. The value it carries is a Java enum
		/// constant, wrapped as the nested BorderStyle class.
		/// </summary>
		static Delegate cb_getBorderStyle;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on GetBorderStyle, which here sits on a method rather
		/// than on a property accessor.
		/// </summary>
		static Delegate GetGetBorderStyleHandler ()
		{
			if (cb_getBorderStyle == null)
				cb_getBorderStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBorderStyle);
			return cb_getBorderStyle;
		}

		/// <summary>
		/// Java's entry for getBorderStyle. It calls the virtual GetBorderStyle method, so a
		/// managed override chooses the constant that Java receives.
		/// </summary>
		static IntPtr n_GetBorderStyle (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The constant goes back to Java as a new local reference; a null result becomes a
			// null reference.
			return JNIEnv.ToLocalJniHandle (__this.GetBorderStyle ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getBorderStyle. Its descriptor names the nested Java class as
		/// Style$BorderStyle, with a dollar sign.
		/// </summary>
		static IntPtr id_getBorderStyle;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getBorderStyle' and count(parameter)=0]"
		[Register ("getBorderStyle", "()Lnet/braremex/htmlspanner/style/Style$BorderStyle;", "GetGetBorderStyleHandler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle GetBorderStyle ()
		{
			// This getter is a method, not a property, because C# does not allow a member named
			// BorderStyle in a class that also declares a nested type of that name. The ID is
			// still resolved lazily from class_ref.
			if (id_getBorderStyle == IntPtr.Zero)
				id_getBorderStyle = JNIEnv.GetMethodID (class_ref, "getBorderStyle", "()Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
			// Same virtual-or-nonvirtual choice as the property getters. GetObject wraps the
			// returned constant as BorderStyle and owns its local reference.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle> (JNIEnv.CallObjectMethod  (Handle, id_getBorderStyle), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBorderStyle", "()Lnet/braremex/htmlspanner/style/Style$BorderStyle;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the getDisplayStyle callback, which carries a DisplayStyle constant.
		/// </summary>
		static Delegate cb_getDisplayStyle;
#pragma warning disable 0169
		static Delegate GetGetDisplayStyleHandler ()
		{
			if (cb_getDisplayStyle == null)
				cb_getDisplayStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDisplayStyle);
			return cb_getDisplayStyle;
		}

		/// <summary>
		/// Calls the virtual GetDisplayStyle on the managed peer, so an override picks the constant
		/// Java receives.
		/// </summary>
		static IntPtr n_GetDisplayStyle (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetDisplayStyle ());
		}
#pragma warning restore 0169

		/// <summary>
		/// getDisplayStyle ID, whose descriptor uses Style$DisplayStyle for the nested Java enum.
		/// </summary>
		static IntPtr id_getDisplayStyle;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getDisplayStyle' and count(parameter)=0]"
		[Register ("getDisplayStyle", "()Lnet/braremex/htmlspanner/style/Style$DisplayStyle;", "GetGetDisplayStyleHandler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle GetDisplayStyle ()
		{
			// A method and not a property, because the nested type DisplayStyle already takes that
			// name in this class.
			if (id_getDisplayStyle == IntPtr.Zero)
				id_getDisplayStyle = JNIEnv.GetMethodID (class_ref, "getDisplayStyle", "()Lnet/braremex/htmlspanner/style/Style$DisplayStyle;");
			// The constant returned from Java is wrapped as DisplayStyle with ownership of the
			// local reference, in whichever branch runs.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle> (JNIEnv.CallObjectMethod  (Handle, id_getDisplayStyle), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDisplayStyle", "()Lnet/braremex/htmlspanner/style/Style$DisplayStyle;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the getFontStyle callback.
		/// </summary>
		static Delegate cb_getFontStyle;
#pragma warning disable 0169
		static Delegate GetGetFontStyleHandler ()
		{
			if (cb_getFontStyle == null)
				cb_getFontStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFontStyle);
			return cb_getFontStyle;
		}

		/// <summary>
		/// Java entry for getFontStyle on an overriding subclass; the managed GetFontStyle result
		/// is returned as a new local reference.
		/// </summary>
		static IntPtr n_GetFontStyle (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetFontStyle ());
		}
#pragma warning restore 0169

		/// <summary>
		/// getFontStyle ID, resolved once against Style's class.
		/// </summary>
		static IntPtr id_getFontStyle;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getFontStyle' and count(parameter)=0]"
		[Register ("getFontStyle", "()Lnet/braremex/htmlspanner/style/Style$FontStyle;", "GetGetFontStyleHandler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style.FontStyle GetFontStyle ()
		{
			// A method rather than a property, for the same name clash with the nested FontStyle
			// type.
			if (id_getFontStyle == IntPtr.Zero)
				id_getFontStyle = JNIEnv.GetMethodID (class_ref, "getFontStyle", "()Lnet/braremex/htmlspanner/style/Style$FontStyle;");
			// Exact Style: virtual Java call. Subclass: Style's own getFontStyle, called
			// nonvirtually. Either way the constant is wrapped as FontStyle.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontStyle> (JNIEnv.CallObjectMethod  (Handle, id_getFontStyle), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontStyle> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFontStyle", "()Lnet/braremex/htmlspanner/style/Style$FontStyle;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the getFontWeight callback, built on the first handler request.
		/// </summary>
		static Delegate cb_getFontWeight;
#pragma warning disable 0169
		static Delegate GetGetFontWeightHandler ()
		{
			if (cb_getFontWeight == null)
				cb_getFontWeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFontWeight);
			return cb_getFontWeight;
		}

		/// <summary>
		/// Forwards Java's getFontWeight to the managed GetFontWeight, so a C# override decides the
		/// result.
		/// </summary>
		static IntPtr n_GetFontWeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetFontWeight ());
		}
#pragma warning restore 0169

		/// <summary>
		/// getFontWeight ID, cached after the first exact-type call.
		/// </summary>
		static IntPtr id_getFontWeight;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getFontWeight' and count(parameter)=0]"
		[Register ("getFontWeight", "()Lnet/braremex/htmlspanner/style/Style$FontWeight;", "GetGetFontWeightHandler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style.FontWeight GetFontWeight ()
		{
			// Kept as a method because the nested FontWeight type takes that name in this class.
			if (id_getFontWeight == IntPtr.Zero)
				id_getFontWeight = JNIEnv.GetMethodID (class_ref, "getFontWeight", "()Lnet/braremex/htmlspanner/style/Style$FontWeight;");
			// Wraps the returned Java constant as FontWeight. The subclass branch resolves its ID
			// on ThresholdClass each time.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontWeight> (JNIEnv.CallObjectMethod  (Handle, id_getFontWeight), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontWeight> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFontWeight", "()Lnet/braremex/htmlspanner/style/Style$FontWeight;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the getTextAlignment callback, the last of the enum getters.
		/// </summary>
		static Delegate cb_getTextAlignment;
#pragma warning disable 0169
		static Delegate GetGetTextAlignmentHandler ()
		{
			if (cb_getTextAlignment == null)
				cb_getTextAlignment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextAlignment);
			return cb_getTextAlignment;
		}

		/// <summary>
		/// Java entry for getTextAlignment; the managed result goes back as a new local reference,
		/// or as null.
		/// </summary>
		static IntPtr n_GetTextAlignment (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetTextAlignment ());
		}
#pragma warning restore 0169

		/// <summary>
		/// getTextAlignment ID, with descriptor Style$TextAlignment as the return type.
		/// </summary>
		static IntPtr id_getTextAlignment;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='getTextAlignment' and count(parameter)=0]"
		[Register ("getTextAlignment", "()Lnet/braremex/htmlspanner/style/Style$TextAlignment;", "GetGetTextAlignmentHandler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment GetTextAlignment ()
		{
			// A method rather than a property, because of the nested TextAlignment type.
			if (id_getTextAlignment == IntPtr.Zero)
				id_getTextAlignment = JNIEnv.GetMethodID (class_ref, "getTextAlignment", "()Lnet/braremex/htmlspanner/style/Style$TextAlignment;");
			// Same dispatch rule as the other getters; the result is wrapped as TextAlignment and
			// owns its local reference.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment> (JNIEnv.CallObjectMethod  (Handle, id_getTextAlignment), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTextAlignment", "()Lnet/braremex/htmlspanner/style/Style$TextAlignment;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setBackgroundColor callback. Its shape has one more pointer than
		/// the getters' shape, for the argument.
		/// </summary>
		static Delegate cb_setBackgroundColor_Ljava_lang_Integer_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetBackgroundColor; it returns the cached delegate
		/// after the first call.
		/// </summary>
		static Delegate GetSetBackgroundColor_Ljava_lang_Integer_Handler ()
		{
			// Func<IntPtr, IntPtr, IntPtr, IntPtr> takes the environment, the Java this and the
			// Integer argument, and returns the Style reference.
			if (cb_setBackgroundColor_Ljava_lang_Integer_ == null)
				cb_setBackgroundColor_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBackgroundColor_Ljava_lang_Integer_);
			return cb_setBackgroundColor_Ljava_lang_Integer_;
		}

		/// <summary>
		/// Java calls this for setBackgroundColor on an object with a managed override. It wraps
		/// both this and the argument, calls the virtual SetBackgroundColor, and passes the
		/// returned Style back as a local reference.
		/// </summary>
		static IntPtr n_SetBackgroundColor_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument reference belongs to the Java caller, so it is wrapped with
			// DoNotTransfer; a null Java Integer gives a null p0.
			global::Java.Lang.Integer p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Whatever Style the override returns, whether this object, another one or null, is
			// what the Java caller receives.
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetBackgroundColor (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setBackgroundColor(Integer), cached after the first exact-type call.
		/// </summary>
		static IntPtr id_setBackgroundColor_Ljava_lang_Integer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setBackgroundColor' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[Register ("setBackgroundColor", "(Ljava/lang/Integer;)Lnet/braremex/htmlspanner/style/Style;", "GetSetBackgroundColor_Ljava_lang_Integer_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetBackgroundColor (global::Java.Lang.Integer p0)
		{
			// Setters are methods rather than property setters because the Java method returns a
			// Style, and a C# set accessor cannot return a value. The signature
			// "(Ljava/lang/Integer;)" followed by the Style class encodes one Integer argument and
			// that return.
			if (id_setBackgroundColor_Ljava_lang_Integer_ == IntPtr.Zero)
				id_setBackgroundColor_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setBackgroundColor", "(Ljava/lang/Integer;)Lnet/braremex/htmlspanner/style/Style;");
			// new JValue(p0) passes the Java reference held by p0 as the only argument. The
			// returned Style is wrapped with TransferLocalRef, and for a subclass the call goes to
			// Style's Java body nonvirtually.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setBackgroundColor_Ljava_lang_Integer_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBackgroundColor", "(Ljava/lang/Integer;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setBorderColor callback, with the same three-pointer shape as
		/// setBackgroundColor.
		/// </summary>
		static Delegate cb_setBorderColor_Ljava_lang_Integer_;
#pragma warning disable 0169
		/// <summary>
		/// Looked up by name from the Register attribute on SetBorderColor; creates the delegate
		/// only on the first request.
		/// </summary>
		static Delegate GetSetBorderColor_Ljava_lang_Integer_Handler ()
		{
			if (cb_setBorderColor_Ljava_lang_Integer_ == null)
				cb_setBorderColor_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBorderColor_Ljava_lang_Integer_);
			return cb_setBorderColor_Ljava_lang_Integer_;
		}

		/// <summary>
		/// Routes a Java setBorderColor call to the managed SetBorderColor, so a C# override sees
		/// the Integer and chooses the returned Style.
		/// </summary>
		static IntPtr n_SetBorderColor_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wrapped without taking ownership, because the Java frame that made the call still
			// owns this reference.
			global::Java.Lang.Integer p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetBorderColor (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setBorderColor ID, resolved once against class_ref with the Integer-in, Style-out
		/// signature.
		/// </summary>
		static IntPtr id_setBorderColor_Ljava_lang_Integer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setBorderColor' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[Register ("setBorderColor", "(Ljava/lang/Integer;)Lnet/braremex/htmlspanner/style/Style;", "GetSetBorderColor_Ljava_lang_Integer_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetBorderColor (global::Java.Lang.Integer p0)
		{
			if (id_setBorderColor_Ljava_lang_Integer_ == IntPtr.Zero)
				id_setBorderColor_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setBorderColor", "(Ljava/lang/Integer;)Lnet/braremex/htmlspanner/style/Style;");
			// For an exact Style the Java call dispatches virtually; for a subclass Style's own
			// setBorderColor runs. The result is wrapped as Style in both branches.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setBorderColor_Ljava_lang_Integer_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBorderColor", "(Ljava/lang/Integer;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setBorderStyle callback, whose argument is a BorderStyle enum
		/// constant.
		/// </summary>
		static Delegate cb_setBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetBorderStyle and built lazily.
		/// </summary>
		static Delegate GetSetBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_Handler ()
		{
			if (cb_setBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_ == null)
				cb_setBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_);
			return cb_setBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_;
		}

		/// <summary>
		/// Java entry for setBorderStyle on an overriding subclass. It wraps the incoming constant
		/// and calls the virtual SetBorderStyle.
		/// </summary>
		static IntPtr n_SetBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The constant arrives as a Java reference that is only borrowed for this call, hence
			// DoNotTransfer.
			global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetBorderStyle (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setBorderStyle ID. Its descriptor names Style$BorderStyle as the argument and Style as
		/// the return.
		/// </summary>
		static IntPtr id_setBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setBorderStyle' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.Style.BorderStyle']]"
		[Register ("setBorderStyle", "(Lnet/braremex/htmlspanner/style/Style$BorderStyle;)Lnet/braremex/htmlspanner/style/Style;", "GetSetBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetBorderStyle (global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle p0)
		{
			// Resolved lazily against Style's class. The argument type in the descriptor must name
			// the nested enum with the dollar sign.
			if (id_setBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_ == IntPtr.Zero)
				id_setBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_ = JNIEnv.GetMethodID (class_ref, "setBorderStyle", "(Lnet/braremex/htmlspanner/style/Style$BorderStyle;)Lnet/braremex/htmlspanner/style/Style;");
			// JValue carries the constant's Java reference into the call. A subclass gets Style's
			// own setBorderStyle through the nonvirtual branch.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setBorderStyle_Lnet_braremex_htmlspanner_style_Style_BorderStyle_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBorderStyle", "(Lnet/braremex/htmlspanner/style/Style$BorderStyle;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setBorderWidth callback, taking a StyleValue argument.
		/// </summary>
		static Delegate cb_setBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_;
#pragma warning disable 0169
		/// <summary>
		/// Handler found by name from the Register attribute on SetBorderWidth.
		/// </summary>
		static Delegate GetSetBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_Handler ()
		{
			if (cb_setBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_ == null)
				cb_setBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_);
			return cb_setBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_;
		}

		/// <summary>
		/// Forwards a Java setBorderWidth to the managed method, so an override receives the
		/// StyleValue and picks the Style that goes back.
		/// </summary>
		static IntPtr n_SetBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The StyleValue reference is borrowed from the Java caller and wrapped without
			// ownership.
			global::Net.Braremex.Htmlspanner.Style.StyleValue p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetBorderWidth (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setBorderWidth ID, cached after the first exact-type call.
		/// </summary>
		static IntPtr id_setBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setBorderWidth' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.StyleValue']]"
		[Register ("setBorderWidth", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;", "GetSetBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetBorderWidth (global::Net.Braremex.Htmlspanner.Style.StyleValue p0)
		{
			// The descriptor takes one StyleValue and returns Style; it must match the Register
			// attribute and the subclass lookup below.
			if (id_setBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_ == IntPtr.Zero)
				id_setBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_ = JNIEnv.GetMethodID (class_ref, "setBorderWidth", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;");
			// Virtual call for an exact Style, nonvirtual for a subclass. The returned Style is
			// wrapped with ownership of the local reference.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setBorderWidth_Lnet_braremex_htmlspanner_style_StyleValue_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setBorderWidth", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setColor callback, shaped like the other Integer setters.
		/// </summary>
		static Delegate cb_setColor_Ljava_lang_Integer_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetColor; returns the cached delegate after the first
		/// call.
		/// </summary>
		static Delegate GetSetColor_Ljava_lang_Integer_Handler ()
		{
			if (cb_setColor_Ljava_lang_Integer_ == null)
				cb_setColor_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetColor_Ljava_lang_Integer_);
			return cb_setColor_Ljava_lang_Integer_;
		}

		/// <summary>
		/// Java entry for setColor on a managed subclass. It wraps this and the Integer argument
		/// and calls the virtual SetColor.
		/// </summary>
		static IntPtr n_SetColor_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Integer from Java arrives as null here, so an override has to accept a null
			// argument.
			global::Java.Lang.Integer p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetColor (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setColor ID, resolved once with the Integer-in, Style-out signature.
		/// </summary>
		static IntPtr id_setColor_Ljava_lang_Integer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setColor' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[Register ("setColor", "(Ljava/lang/Integer;)Lnet/braremex/htmlspanner/style/Style;", "GetSetColor_Ljava_lang_Integer_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetColor (global::Java.Lang.Integer p0)
		{
			if (id_setColor_Ljava_lang_Integer_ == IntPtr.Zero)
				id_setColor_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setColor", "(Ljava/lang/Integer;)Lnet/braremex/htmlspanner/style/Style;");
			// Passes p0's Java reference as the argument. A subclass reaches Style's own setColor
			// nonvirtually, so an override that calls base does not recurse.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setColor_Ljava_lang_Integer_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setColor", "(Ljava/lang/Integer;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setDisplayStyle callback, which takes a DisplayStyle constant.
		/// </summary>
		static Delegate cb_setDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on SetDisplayStyle.
		/// </summary>
		static Delegate GetSetDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_Handler ()
		{
			if (cb_setDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_ == null)
				cb_setDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_);
			return cb_setDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_;
		}

		/// <summary>
		/// Routes Java's setDisplayStyle to the managed SetDisplayStyle; the Style it returns goes
		/// back to Java as a new local reference.
		/// </summary>
		static IntPtr n_SetDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The DisplayStyle argument is borrowed from the Java caller, so no ownership is
			// taken.
			global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetDisplayStyle (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setDisplayStyle ID, with Style$DisplayStyle as the argument type in its descriptor.
		/// </summary>
		static IntPtr id_setDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setDisplayStyle' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.Style.DisplayStyle']]"
		[Register ("setDisplayStyle", "(Lnet/braremex/htmlspanner/style/Style$DisplayStyle;)Lnet/braremex/htmlspanner/style/Style;", "GetSetDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetDisplayStyle (global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle p0)
		{
			// Looked up on the first exact-type call and reused afterward.
			if (id_setDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_ == IntPtr.Zero)
				id_setDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_ = JNIEnv.GetMethodID (class_ref, "setDisplayStyle", "(Lnet/braremex/htmlspanner/style/Style$DisplayStyle;)Lnet/braremex/htmlspanner/style/Style;");
			// The constant is passed through JValue, and the returned Style is wrapped. A subclass
			// calls Style's Java body directly.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setDisplayStyle_Lnet_braremex_htmlspanner_style_Style_DisplayStyle_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDisplayStyle", "(Lnet/braremex/htmlspanner/style/Style$DisplayStyle;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setFontFamily callback, whose argument type sits one package
		/// above Style.
		/// </summary>
		static Delegate cb_setFontFamily_Lnet_braremex_htmlspanner_FontFamily_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetFontFamily and built only once.
		/// </summary>
		static Delegate GetSetFontFamily_Lnet_braremex_htmlspanner_FontFamily_Handler ()
		{
			if (cb_setFontFamily_Lnet_braremex_htmlspanner_FontFamily_ == null)
				cb_setFontFamily_Lnet_braremex_htmlspanner_FontFamily_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFontFamily_Lnet_braremex_htmlspanner_FontFamily_);
			return cb_setFontFamily_Lnet_braremex_htmlspanner_FontFamily_;
		}

		/// <summary>
		/// Java entry for setFontFamily on an overriding subclass. It wraps the FontFamily argument
		/// and calls the virtual method.
		/// </summary>
		static IntPtr n_SetFontFamily_Lnet_braremex_htmlspanner_FontFamily_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wrapped as the C# FontFamily type without taking ownership of the Java caller's
			// reference.
			global::Net.Braremex.Htmlspanner.FontFamily p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.FontFamily> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetFontFamily (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setFontFamily ID. Its descriptor takes the FontFamily class from the parent package and
		/// returns Style.
		/// </summary>
		static IntPtr id_setFontFamily_Lnet_braremex_htmlspanner_FontFamily_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setFontFamily' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.FontFamily']]"
		[Register ("setFontFamily", "(Lnet/braremex/htmlspanner/FontFamily;)Lnet/braremex/htmlspanner/style/Style;", "GetSetFontFamily_Lnet_braremex_htmlspanner_FontFamily_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetFontFamily (global::Net.Braremex.Htmlspanner.FontFamily p0)
		{
			// Resolved against Style's class, because setFontFamily is declared there, not on
			// FontFamily.
			if (id_setFontFamily_Lnet_braremex_htmlspanner_FontFamily_ == IntPtr.Zero)
				id_setFontFamily_Lnet_braremex_htmlspanner_FontFamily_ = JNIEnv.GetMethodID (class_ref, "setFontFamily", "(Lnet/braremex/htmlspanner/FontFamily;)Lnet/braremex/htmlspanner/style/Style;");
			// Exact Style: virtual dispatch through the cached ID. Subclass: Style's own
			// setFontFamily through ThresholdClass. Both branches wrap the returned Style.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setFontFamily_Lnet_braremex_htmlspanner_FontFamily_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFontFamily", "(Lnet/braremex/htmlspanner/FontFamily;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setFontSize callback, taking a StyleValue.
		/// </summary>
		static Delegate cb_setFontSize_Lnet_braremex_htmlspanner_style_StyleValue_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named by the Register attribute on SetFontSize.
		/// </summary>
		static Delegate GetSetFontSize_Lnet_braremex_htmlspanner_style_StyleValue_Handler ()
		{
			if (cb_setFontSize_Lnet_braremex_htmlspanner_style_StyleValue_ == null)
				cb_setFontSize_Lnet_braremex_htmlspanner_style_StyleValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFontSize_Lnet_braremex_htmlspanner_style_StyleValue_);
			return cb_setFontSize_Lnet_braremex_htmlspanner_style_StyleValue_;
		}

		/// <summary>
		/// Forwards Java's setFontSize to the managed SetFontSize, so an override receives the
		/// StyleValue.
		/// </summary>
		static IntPtr n_SetFontSize_Lnet_braremex_htmlspanner_style_StyleValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The StyleValue reference stays owned by the Java caller; the wrapper only borrows
			// it.
			global::Net.Braremex.Htmlspanner.Style.StyleValue p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetFontSize (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setFontSize ID, cached after the first exact-type call; it shares its descriptor shape
		/// with the other StyleValue setters.
		/// </summary>
		static IntPtr id_setFontSize_Lnet_braremex_htmlspanner_style_StyleValue_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setFontSize' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.StyleValue']]"
		[Register ("setFontSize", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;", "GetSetFontSize_Lnet_braremex_htmlspanner_style_StyleValue_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetFontSize (global::Net.Braremex.Htmlspanner.Style.StyleValue p0)
		{
			// The method name is the only thing that separates this lookup from setBorderWidth,
			// the margins and setTextIndent.
			if (id_setFontSize_Lnet_braremex_htmlspanner_style_StyleValue_ == IntPtr.Zero)
				id_setFontSize_Lnet_braremex_htmlspanner_style_StyleValue_ = JNIEnv.GetMethodID (class_ref, "setFontSize", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;");
			// Passes the StyleValue reference through JValue and wraps the returned Style; a
			// subclass calls Style's body nonvirtually.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setFontSize_Lnet_braremex_htmlspanner_style_StyleValue_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFontSize", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setFontStyle callback, taking a FontStyle constant.
		/// </summary>
		static Delegate cb_setFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on SetFontStyle.
		/// </summary>
		static Delegate GetSetFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_Handler ()
		{
			if (cb_setFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_ == null)
				cb_setFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_);
			return cb_setFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_;
		}

		/// <summary>
		/// Java entry for setFontStyle on an overriding subclass; the override's returned Style
		/// goes back as a new local reference.
		/// </summary>
		static IntPtr n_SetFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The FontStyle constant is borrowed from the Java caller, so it is wrapped with
			// DoNotTransfer.
			global::Net.Braremex.Htmlspanner.Style.Style.FontStyle p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontStyle> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetFontStyle (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setFontStyle ID, with Style$FontStyle as the argument type.
		/// </summary>
		static IntPtr id_setFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setFontStyle' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.Style.FontStyle']]"
		[Register ("setFontStyle", "(Lnet/braremex/htmlspanner/style/Style$FontStyle;)Lnet/braremex/htmlspanner/style/Style;", "GetSetFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetFontStyle (global::Net.Braremex.Htmlspanner.Style.Style.FontStyle p0)
		{
			if (id_setFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_ == IntPtr.Zero)
				id_setFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_ = JNIEnv.GetMethodID (class_ref, "setFontStyle", "(Lnet/braremex/htmlspanner/style/Style$FontStyle;)Lnet/braremex/htmlspanner/style/Style;");
			// The virtual or nonvirtual call is chosen by exact type, as in every setter here, and
			// the result is wrapped as Style.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setFontStyle_Lnet_braremex_htmlspanner_style_Style_FontStyle_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFontStyle", "(Lnet/braremex/htmlspanner/style/Style$FontStyle;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setFontWeight callback, taking a FontWeight constant.
		/// </summary>
		static Delegate cb_setFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetFontWeight and created on the first request.
		/// </summary>
		static Delegate GetSetFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_Handler ()
		{
			if (cb_setFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_ == null)
				cb_setFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_);
			return cb_setFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_;
		}

		/// <summary>
		/// Routes Java's setFontWeight to the managed method so a C# override handles it.
		/// </summary>
		static IntPtr n_SetFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed Java reference to the FontWeight constant, with no ownership taken.
			global::Net.Braremex.Htmlspanner.Style.Style.FontWeight p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontWeight> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetFontWeight (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setFontWeight ID, whose descriptor uses Style$FontWeight as the argument.
		/// </summary>
		static IntPtr id_setFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setFontWeight' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.Style.FontWeight']]"
		[Register ("setFontWeight", "(Lnet/braremex/htmlspanner/style/Style$FontWeight;)Lnet/braremex/htmlspanner/style/Style;", "GetSetFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetFontWeight (global::Net.Braremex.Htmlspanner.Style.Style.FontWeight p0)
		{
			if (id_setFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_ == IntPtr.Zero)
				id_setFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_ = JNIEnv.GetMethodID (class_ref, "setFontWeight", "(Lnet/braremex/htmlspanner/style/Style$FontWeight;)Lnet/braremex/htmlspanner/style/Style;");
			// JValue carries the constant's reference. A subclass reaches Style's own
			// setFontWeight through ThresholdClass.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setFontWeight_Lnet_braremex_htmlspanner_style_Style_FontWeight_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFontWeight", "(Lnet/braremex/htmlspanner/style/Style$FontWeight;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setMarginBottom callback, taking a StyleValue.
		/// </summary>
		static Delegate cb_setMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_;
#pragma warning disable 0169
		/// <summary>
		/// Handler named by the Register attribute on SetMarginBottom.
		/// </summary>
		static Delegate GetSetMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_Handler ()
		{
			if (cb_setMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_ == null)
				cb_setMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_);
			return cb_setMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_;
		}

		/// <summary>
		/// Java entry for setMarginBottom on an overriding subclass. The StyleValue and the Java
		/// this are wrapped, then the virtual method runs.
		/// </summary>
		static IntPtr n_SetMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is borrowed from the Java caller, hence DoNotTransfer.
			global::Net.Braremex.Htmlspanner.Style.StyleValue p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetMarginBottom (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setMarginBottom ID, cached after the first exact-type call.
		/// </summary>
		static IntPtr id_setMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setMarginBottom' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.StyleValue']]"
		[Register ("setMarginBottom", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;", "GetSetMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetMarginBottom (global::Net.Braremex.Htmlspanner.Style.StyleValue p0)
		{
			if (id_setMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_ == IntPtr.Zero)
				id_setMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_ = JNIEnv.GetMethodID (class_ref, "setMarginBottom", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;");
			// Virtual call for an exact Style, nonvirtual for a subclass; the returned Style is
			// wrapped with ownership of its local reference.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setMarginBottom_Lnet_braremex_htmlspanner_style_StyleValue_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMarginBottom", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setMarginLeft callback.
		/// </summary>
		static Delegate cb_setMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on SetMarginLeft and built lazily.
		/// </summary>
		static Delegate GetSetMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_Handler ()
		{
			if (cb_setMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_ == null)
				cb_setMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_);
			return cb_setMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_;
		}

		/// <summary>
		/// Forwards Java's setMarginLeft to the managed SetMarginLeft so an override receives the
		/// StyleValue.
		/// </summary>
		static IntPtr n_SetMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The StyleValue reference remains the Java caller's; the wrapper does not take it
			// over.
			global::Net.Braremex.Htmlspanner.Style.StyleValue p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetMarginLeft (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setMarginLeft ID, resolved once against Style's class.
		/// </summary>
		static IntPtr id_setMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setMarginLeft' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.StyleValue']]"
		[Register ("setMarginLeft", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;", "GetSetMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetMarginLeft (global::Net.Braremex.Htmlspanner.Style.StyleValue p0)
		{
			if (id_setMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_ == IntPtr.Zero)
				id_setMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_ = JNIEnv.GetMethodID (class_ref, "setMarginLeft", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;");
			// Passes the StyleValue through JValue. The subclass branch resolves its ID on
			// ThresholdClass on each call.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setMarginLeft_Lnet_braremex_htmlspanner_style_StyleValue_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMarginLeft", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setMarginRight callback.
		/// </summary>
		static Delegate cb_setMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetMarginRight; returns the cached delegate after the
		/// first call.
		/// </summary>
		static Delegate GetSetMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_Handler ()
		{
			if (cb_setMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_ == null)
				cb_setMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_);
			return cb_setMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_;
		}

		/// <summary>
		/// Java entry for setMarginRight on an overriding subclass. The Style the override returns
		/// goes back to Java as a local reference.
		/// </summary>
		static IntPtr n_SetMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed Java reference, wrapped without ownership.
			global::Net.Braremex.Htmlspanner.Style.StyleValue p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetMarginRight (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setMarginRight ID, cached after the first exact-type call.
		/// </summary>
		static IntPtr id_setMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setMarginRight' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.StyleValue']]"
		[Register ("setMarginRight", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;", "GetSetMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetMarginRight (global::Net.Braremex.Htmlspanner.Style.StyleValue p0)
		{
			if (id_setMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_ == IntPtr.Zero)
				id_setMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_ = JNIEnv.GetMethodID (class_ref, "setMarginRight", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;");
			// Exact type chooses virtual dispatch; a subclass gets Style's own setMarginRight
			// nonvirtually, so an override that calls base does not loop.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setMarginRight_Lnet_braremex_htmlspanner_style_StyleValue_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMarginRight", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setMarginTop callback, the last of the margin setters.
		/// </summary>
		static Delegate cb_setMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_;
#pragma warning disable 0169
		/// <summary>
		/// Handler found by name through the Register attribute on SetMarginTop.
		/// </summary>
		static Delegate GetSetMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_Handler ()
		{
			if (cb_setMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_ == null)
				cb_setMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_);
			return cb_setMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_;
		}

		/// <summary>
		/// Routes Java's setMarginTop to the managed SetMarginTop so a C# override handles it.
		/// </summary>
		static IntPtr n_SetMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The StyleValue argument is borrowed from the Java caller, so no ownership is taken.
			global::Net.Braremex.Htmlspanner.Style.StyleValue p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetMarginTop (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setMarginTop ID, resolved once with the StyleValue-in, Style-out signature.
		/// </summary>
		static IntPtr id_setMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setMarginTop' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.StyleValue']]"
		[Register ("setMarginTop", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;", "GetSetMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetMarginTop (global::Net.Braremex.Htmlspanner.Style.StyleValue p0)
		{
			if (id_setMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_ == IntPtr.Zero)
				id_setMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_ = JNIEnv.GetMethodID (class_ref, "setMarginTop", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;");
			// Passes the StyleValue reference and wraps the returned Style, with the usual virtual
			// or nonvirtual choice.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setMarginTop_Lnet_braremex_htmlspanner_style_StyleValue_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMarginTop", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setTextAlignment callback, taking a TextAlignment constant.
		/// </summary>
		static Delegate cb_setTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on SetTextAlignment and built on the first request.
		/// </summary>
		static Delegate GetSetTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_Handler ()
		{
			if (cb_setTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_ == null)
				cb_setTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_);
			return cb_setTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_;
		}

		/// <summary>
		/// Java entry for setTextAlignment on an overriding subclass. It wraps the constant and
		/// calls the virtual method.
		/// </summary>
		static IntPtr n_SetTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The constant's reference is borrowed from the Java caller, hence DoNotTransfer.
			global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetTextAlignment (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setTextAlignment ID, whose descriptor names Style$TextAlignment as the argument.
		/// </summary>
		static IntPtr id_setTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setTextAlignment' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.Style.TextAlignment']]"
		[Register ("setTextAlignment", "(Lnet/braremex/htmlspanner/style/Style$TextAlignment;)Lnet/braremex/htmlspanner/style/Style;", "GetSetTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetTextAlignment (global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment p0)
		{
			if (id_setTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_ == IntPtr.Zero)
				id_setTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_ = JNIEnv.GetMethodID (class_ref, "setTextAlignment", "(Lnet/braremex/htmlspanner/style/Style$TextAlignment;)Lnet/braremex/htmlspanner/style/Style;");
			// JValue passes the constant. A subclass reaches Style's own setTextAlignment through
			// the nonvirtual branch.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setTextAlignment_Lnet_braremex_htmlspanner_style_Style_TextAlignment_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextAlignment", "(Lnet/braremex/htmlspanner/style/Style$TextAlignment;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setTextIndent callback, taking a StyleValue.
		/// </summary>
		static Delegate cb_setTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on SetTextIndent.
		/// </summary>
		static Delegate GetSetTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_Handler ()
		{
			if (cb_setTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_ == null)
				cb_setTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_);
			return cb_setTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_;
		}

		/// <summary>
		/// Forwards Java's setTextIndent to the managed SetTextIndent so an override sees the
		/// StyleValue and picks the returned Style.
		/// </summary>
		static IntPtr n_SetTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Net.Braremex.Htmlspanner.Style.Style __this = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrowed Java reference to the StyleValue, wrapped without ownership.
			global::Net.Braremex.Htmlspanner.Style.StyleValue p0 = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.StyleValue> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.SetTextIndent (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// setTextIndent ID, cached after the first exact-type call.
		/// </summary>
		static IntPtr id_setTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_;
		// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/method[@name='setTextIndent' and count(parameter)=1 and parameter[1][@type='net.braremex.htmlspanner.style.StyleValue']]"
		[Register ("setTextIndent", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;", "GetSetTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_Handler")]
		public virtual unsafe global::Net.Braremex.Htmlspanner.Style.Style SetTextIndent (global::Net.Braremex.Htmlspanner.Style.StyleValue p0)
		{
			if (id_setTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_ == IntPtr.Zero)
				id_setTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_ = JNIEnv.GetMethodID (class_ref, "setTextIndent", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;");
			// Virtual call through the cached ID for an exact Style, nonvirtual call through
			// ThresholdClass for a subclass; the returned Style is wrapped with ownership.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallObjectMethod  (Handle, id_setTextIndent_Lnet_braremex_htmlspanner_style_StyleValue_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextIndent", "(Lnet/braremex/htmlspanner/style/StyleValue;)Lnet/braremex/htmlspanner/style/Style;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}
		
		/// <summary>
		/// Wrapper for the Java enum Style$BorderStyle. It is sealed and has only an internal
		/// constructor, so C# code gets its instances from the static properties, ValueOf or Values
		/// rather than creating new ones.
		/// </summary>
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/Style$BorderStyle", DoNotGenerateAcw=true)]
		public sealed class BorderStyle : global::Java.Lang.Enum {
			/// <summary>
			/// Class handle for Style$BorderStyle. It is separate from the outer Style's handle and
			/// is filled on the first use of class_ref.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Every field ID and static method ID in this enum wrapper is resolved against this
			/// handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/braremex/htmlspanner/style/Style$BorderStyle", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports the Java enum class and its C# type to the runtime, in the same way as the
			/// outer Style.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (BorderStyle); }
			}


			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='BorderStyle']/field[@name='DASHED']"
			static IntPtr DASHED_jfieldId;

			/// <summary>
			/// Reads the Java static field DASHED on every access; only the field ID is cached. The
			/// field descriptor names the enum's own class as the field type.
			/// </summary>
			[Register ("DASHED")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle Dashed {
				get {
					// The field ID is looked up once, and the getter and setter share the cached
					// value.
					if (DASHED_jfieldId == IntPtr.Zero)
						DASHED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DASHED", "Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
					// GetStaticObjectField returns a new local reference, which GetObject then
					// takes over through TransferLocalRef.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DASHED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes the Java static field DASHED. The value is converted to a local reference
				// for the call and released right after, because the field keeps its own reference
				// to the object.
				set {
					if (DASHED_jfieldId == IntPtr.Zero)
						DASHED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DASHED", "Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, DASHED_jfieldId, native_value);
					// Deleting the local reference after the store keeps repeated sets from piling
					// up references in the current JNI frame.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='BorderStyle']/field[@name='DOTTED']"
			static IntPtr DOTTED_jfieldId;

			/// <summary>
			/// Reads the static field DOTTED through a field ID cached on first use, and wraps the
			/// constant as BorderStyle.
			/// </summary>
			[Register ("DOTTED")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle Dotted {
				get {
					if (DOTTED_jfieldId == IntPtr.Zero)
						DOTTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOTTED", "Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DOTTED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores a value into DOTTED through a temporary local reference that is freed
				// once the store is done.
				set {
					if (DOTTED_jfieldId == IntPtr.Zero)
						DOTTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOTTED", "Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, DOTTED_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='BorderStyle']/field[@name='DOUBLE']"
			static IntPtr DOUBLE_jfieldId;

			/// <summary>
			/// Inside this class the simple name Double refers to this property, not System.Double,
			/// so code here that means the numeric type has to qualify it.
			/// </summary>
			[Register ("DOUBLE")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle Double {
				get {
					if (DOUBLE_jfieldId == IntPtr.Zero)
						DOUBLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOUBLE", "Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DOUBLE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes DOUBLE in the same way as the other setters: temporary local reference,
				// static field store, then release.
				set {
					if (DOUBLE_jfieldId == IntPtr.Zero)
						DOUBLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOUBLE", "Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, DOUBLE_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='BorderStyle']/field[@name='SOLID']"
			static IntPtr SOLID_jfieldId;

			/// <summary>
			/// Reads SOLID from Java on each access. For example, ValueOf("SOLID") returns the same
			/// Java constant this getter reads.
			/// </summary>
			[Register ("SOLID")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle Solid {
				get {
					if (SOLID_jfieldId == IntPtr.Zero)
						SOLID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SOLID", "Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SOLID_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores into SOLID through a temporary local reference; the shared field ID is
				// fetched here if the getter has not run yet.
				set {
					if (SOLID_jfieldId == IntPtr.Zero)
						SOLID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SOLID", "Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, SOLID_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Internal, so code outside this assembly cannot create instances. The reference and
			/// its ownership flag pass straight to Java.Lang.Enum.
			/// </summary>
			internal BorderStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			/// <summary>
			/// Static method ID for valueOf(String), cached on the first call.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='BorderStyle']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$BorderStyle;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle ValueOf (string p0)
			{
				// GetStaticMethodID is used because valueOf is a static method of the Java enum
				// class, not an instance method.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$BorderStyle;");

				// The C# string is copied into a new Java string local reference; for example,
				// ValueOf("SOLID") passes "SOLID" and gets back the same constant the Solid
				// property reads.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// Java's enum valueOf matches names exactly and case-sensitively, so "solid" or a
				// name not declared in the Java enum makes the Java call throw, and a null name
				// does too.
				global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle __ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// The Java string is released after the call. The result wrapper already holds its
				// own reference, so deleting native_p0 does not affect it.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Static method ID for values(), cached on the first call.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='BorderStyle']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lnet/braremex/htmlspanner/style/Style$BorderStyle;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle[] Values ()
			{
				// Java's values() returns a new array on each call, in the Java enum's declaration
				// order, which need not match the order of the properties here.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lnet/braremex/htmlspanner/style/Style$BorderStyle;");
				// GetArray converts the Java array into a managed BorderStyle[], wrapping each
				// constant, and takes over the array's local reference.
				return (global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Net.Braremex.Htmlspanner.Style.Style.BorderStyle));
			}
		}
		
		/// <summary>
		/// Wrapper for the Java enum Style$DisplayStyle. Instances come only from its static
		/// properties, ValueOf or Values, because its constructor is internal.
		/// </summary>
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/Style$DisplayStyle", DoNotGenerateAcw=true)]
		public sealed class DisplayStyle : global::Java.Lang.Enum {
			/// <summary>
			/// Class handle for Style$DisplayStyle, filled lazily through class_ref and shared by
			/// all the lookups below.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Field IDs and static method IDs of this enum are all resolved against this handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/braremex/htmlspanner/style/Style$DisplayStyle", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DisplayStyle); }
			}


			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='DisplayStyle']/field[@name='BLOCK']"
			static IntPtr BLOCK_jfieldId;

			/// <summary>
			/// Reads the Java static field BLOCK on each access, with the field ID cached after the
			/// first lookup.
			/// </summary>
			[Register ("BLOCK")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle Block {
				get {
					if (BLOCK_jfieldId == IntPtr.Zero)
						BLOCK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BLOCK", "Lnet/braremex/htmlspanner/style/Style$DisplayStyle;");
					// The local reference from the field read is handed to the wrapper through
					// TransferLocalRef.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BLOCK_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes BLOCK through a temporary local reference that is released after the
				// store.
				set {
					if (BLOCK_jfieldId == IntPtr.Zero)
						BLOCK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BLOCK", "Lnet/braremex/htmlspanner/style/Style$DisplayStyle;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, BLOCK_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='DisplayStyle']/field[@name='INLINE']"
			static IntPtr INLINE_jfieldId;

			/// <summary>
			/// Reads the Java static field INLINE and wraps the constant as DisplayStyle.
			/// </summary>
			[Register ("INLINE")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle Inline {
				get {
					if (INLINE_jfieldId == IntPtr.Zero)
						INLINE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INLINE", "Lnet/braremex/htmlspanner/style/Style$DisplayStyle;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INLINE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores into INLINE through a temporary local reference. The cached field ID is
				// shared with the getter.
				set {
					if (INLINE_jfieldId == IntPtr.Zero)
						INLINE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INLINE", "Lnet/braremex/htmlspanner/style/Style$DisplayStyle;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, INLINE_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Internal constructor: only this assembly can wrap an existing Java constant, and the
			/// ownership flag is passed to Java.Lang.Enum unchanged.
			/// </summary>
			internal DisplayStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			/// <summary>
			/// Static method ID for DisplayStyle.valueOf(String), cached on first use.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='DisplayStyle']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$DisplayStyle;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$DisplayStyle;");

				// Copies the name into a Java string; for example, ValueOf("BLOCK") yields the
				// same constant as the Block property.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// An unknown name, wrong case or null makes the Java valueOf throw instead of
				// returning null.
				global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle __ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Frees the temporary Java string once the call has returned.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Static method ID for DisplayStyle.values(), cached on first use.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='DisplayStyle']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lnet/braremex/htmlspanner/style/Style$DisplayStyle;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lnet/braremex/htmlspanner/style/Style$DisplayStyle;");
				// Converts the new Java array from values() into a managed DisplayStyle[] in Java
				// declaration order.
				return (global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Net.Braremex.Htmlspanner.Style.Style.DisplayStyle));
			}
		}
		
		/// <summary>
		/// Wrapper for the Java enum Style$FontStyle, built the same way as BorderStyle: sealed,
		/// internal constructor, and constants read from Java static fields.
		/// </summary>
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/Style$FontStyle", DoNotGenerateAcw=true)]
		public sealed class FontStyle : global::Java.Lang.Enum {
			/// <summary>
			/// Class handle for Style$FontStyle, zero until class_ref first runs.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/braremex/htmlspanner/style/Style$FontStyle", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (FontStyle); }
			}


			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='FontStyle']/field[@name='ITALIC']"
			static IntPtr ITALIC_jfieldId;

			/// <summary>
			/// Reads the Java static field ITALIC each time; only the field ID is kept between
			/// calls.
			/// </summary>
			[Register ("ITALIC")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.FontStyle Italic {
				get {
					if (ITALIC_jfieldId == IntPtr.Zero)
						ITALIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ITALIC", "Lnet/braremex/htmlspanner/style/Style$FontStyle;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ITALIC_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontStyle> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes ITALIC through a temporary local reference, which is freed right after
				// the store.
				set {
					if (ITALIC_jfieldId == IntPtr.Zero)
						ITALIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ITALIC", "Lnet/braremex/htmlspanner/style/Style$FontStyle;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, ITALIC_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='FontStyle']/field[@name='NORMAL']"
			static IntPtr NORMAL_jfieldId;

			/// <summary>
			/// Reads the static field NORMAL of FontStyle. FontWeight declares its own NORMAL, and
			/// the two are different Java constants of different classes.
			/// </summary>
			[Register ("NORMAL")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.FontStyle Normal {
				get {
					if (NORMAL_jfieldId == IntPtr.Zero)
						NORMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NORMAL", "Lnet/braremex/htmlspanner/style/Style$FontStyle;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NORMAL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontStyle> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores into FontStyle's NORMAL field through a temporary local reference.
				set {
					if (NORMAL_jfieldId == IntPtr.Zero)
						NORMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NORMAL", "Lnet/braremex/htmlspanner/style/Style$FontStyle;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, NORMAL_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Internal, so instances come only from wrapping existing Java constants.
			/// </summary>
			internal FontStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			/// <summary>
			/// Static method ID for FontStyle.valueOf(String), cached on first use.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='FontStyle']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$FontStyle;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.FontStyle ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$FontStyle;");

				// Copies the name into a Java string; for example, ValueOf("ITALIC") gives the
				// same constant as Italic.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// Java throws for a name that is not declared or a null name; there is no null
				// fallback.
				global::Net.Braremex.Htmlspanner.Style.Style.FontStyle __ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontStyle> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Static method ID for FontStyle.values(), cached on first use.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='FontStyle']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lnet/braremex/htmlspanner/style/Style$FontStyle;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.FontStyle[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lnet/braremex/htmlspanner/style/Style$FontStyle;");
				// Wraps each element of the new Java array as FontStyle and takes over the array's
				// local reference.
				return (global::Net.Braremex.Htmlspanner.Style.Style.FontStyle[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Net.Braremex.Htmlspanner.Style.Style.FontStyle));
			}
		}
		
		/// <summary>
		/// Wrapper for the Java enum Style$FontWeight, with the same static-field and static-method
		/// layout as the other nested enums.
		/// </summary>
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/Style$FontWeight", DoNotGenerateAcw=true)]
		public sealed class FontWeight : global::Java.Lang.Enum {
			/// <summary>
			/// Class handle for Style$FontWeight, filled on the first use of class_ref.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/braremex/htmlspanner/style/Style$FontWeight", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (FontWeight); }
			}


			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='FontWeight']/field[@name='BOLD']"
			static IntPtr BOLD_jfieldId;

			/// <summary>
			/// Reads the Java static field BOLD on every access, through a field ID cached after
			/// the first lookup.
			/// </summary>
			[Register ("BOLD")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.FontWeight Bold {
				get {
					if (BOLD_jfieldId == IntPtr.Zero)
						BOLD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOLD", "Lnet/braremex/htmlspanner/style/Style$FontWeight;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BOLD_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontWeight> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes BOLD through a temporary local reference that is deleted after the store.
				set {
					if (BOLD_jfieldId == IntPtr.Zero)
						BOLD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOLD", "Lnet/braremex/htmlspanner/style/Style$FontWeight;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, BOLD_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='FontWeight']/field[@name='NORMAL']"
			static IntPtr NORMAL_jfieldId;

			/// <summary>
			/// Reads FontWeight's own NORMAL field. Its descriptor ends in Style$FontWeight, which
			/// keeps it apart from FontStyle's NORMAL.
			/// </summary>
			[Register ("NORMAL")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.FontWeight Normal {
				get {
					if (NORMAL_jfieldId == IntPtr.Zero)
						NORMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NORMAL", "Lnet/braremex/htmlspanner/style/Style$FontWeight;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NORMAL_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontWeight> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores into FontWeight's NORMAL field through a temporary local reference.
				set {
					if (NORMAL_jfieldId == IntPtr.Zero)
						NORMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NORMAL", "Lnet/braremex/htmlspanner/style/Style$FontWeight;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, NORMAL_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Internal constructor; the reference and its ownership flag go straight to
			/// Java.Lang.Enum.
			/// </summary>
			internal FontWeight (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='FontWeight']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$FontWeight;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.FontWeight ValueOf (string p0)
			{
				// Static method ID for FontWeight.valueOf(String), resolved on the first call.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$FontWeight;");

				// Copies the name into a Java string; for example, ValueOf("BOLD") returns the
				// same constant as Bold, while "Bold" makes Java throw.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// Wraps the returned constant with ownership of its local reference; an unknown or
				// null name raises from Java instead.
				global::Net.Braremex.Htmlspanner.Style.Style.FontWeight __ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.FontWeight> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='FontWeight']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lnet/braremex/htmlspanner/style/Style$FontWeight;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.FontWeight[] Values ()
			{
				// Static method ID for FontWeight.values(), cached on first use.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lnet/braremex/htmlspanner/style/Style$FontWeight;");
				// Converts the Java array into a managed FontWeight[] in Java declaration order.
				return (global::Net.Braremex.Htmlspanner.Style.Style.FontWeight[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Net.Braremex.Htmlspanner.Style.Style.FontWeight));
			}
		}
		
		/// <summary>
		/// Wrapper for the Java enum Style$TextAlignment, laid out like the other nested enums,
		/// with three constants bound here.
		/// </summary>
		[global::Android.Runtime.Register ("net/braremex/htmlspanner/style/Style$TextAlignment", DoNotGenerateAcw=true)]
		public sealed class TextAlignment : global::Java.Lang.Enum {
			/// <summary>
			/// Class handle for Style$TextAlignment, zero until class_ref is first read.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("net/braremex/htmlspanner/style/Style$TextAlignment", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TextAlignment); }
			}


			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='TextAlignment']/field[@name='CENTER']"
			static IntPtr CENTER_jfieldId;

			/// <summary>
			/// Reads the Java static field CENTER each time; the field ID is looked up once.
			/// </summary>
			[Register ("CENTER")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment Center {
				get {
					if (CENTER_jfieldId == IntPtr.Zero)
						CENTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CENTER", "Lnet/braremex/htmlspanner/style/Style$TextAlignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CENTER_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes CENTER through a temporary local reference that is released after the
				// store.
				set {
					if (CENTER_jfieldId == IntPtr.Zero)
						CENTER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CENTER", "Lnet/braremex/htmlspanner/style/Style$TextAlignment;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, CENTER_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='TextAlignment']/field[@name='LEFT']"
			static IntPtr LEFT_jfieldId;

			/// <summary>
			/// Reads the Java static field LEFT and wraps the constant as TextAlignment.
			/// </summary>
			[Register ("LEFT")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment Left {
				get {
					if (LEFT_jfieldId == IntPtr.Zero)
						LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT", "Lnet/braremex/htmlspanner/style/Style$TextAlignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEFT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores into LEFT through a temporary local reference, sharing the cached field
				// ID with the getter.
				set {
					if (LEFT_jfieldId == IntPtr.Zero)
						LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEFT", "Lnet/braremex/htmlspanner/style/Style$TextAlignment;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, LEFT_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='TextAlignment']/field[@name='RIGHT']"
			static IntPtr RIGHT_jfieldId;

			/// <summary>
			/// Reads the Java static field RIGHT; for example, ValueOf("RIGHT") returns the same
			/// constant.
			/// </summary>
			[Register ("RIGHT")]
			public static global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment Right {
				get {
					if (RIGHT_jfieldId == IntPtr.Zero)
						RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT", "Lnet/braremex/htmlspanner/style/Style$TextAlignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RIGHT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes RIGHT through a temporary local reference that is freed once the store is
				// done.
				set {
					if (RIGHT_jfieldId == IntPtr.Zero)
						RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RIGHT", "Lnet/braremex/htmlspanner/style/Style$TextAlignment;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, RIGHT_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Internal, so instances come only from wrapping existing Java constants.
			/// </summary>
			internal TextAlignment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='TextAlignment']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$TextAlignment;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment ValueOf (string p0)
			{
				// Static method ID for TextAlignment.valueOf(String), cached on first use.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lnet/braremex/htmlspanner/style/Style$TextAlignment;");

				// Copies the name into a Java string, which is deleted after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// A name Java does not declare, such as "center" in lower case, makes the Java
				// valueOf throw.
				global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment __ret = global::Java.Lang.Object.GetObject<global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='htmlspanner']/class[@name='Style']/enum[@name='TextAlignment']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lnet/braremex/htmlspanner/style/Style$TextAlignment;", "")]
			public static unsafe global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment[] Values ()
			{
				// Static method ID for TextAlignment.values(), cached on first use.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lnet/braremex/htmlspanner/style/Style$TextAlignment;");
				// Converts the new Java array into a managed TextAlignment[], wrapping each
				// constant and taking over the array's local reference.
				return (global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Net.Braremex.Htmlspanner.Style.Style.TextAlignment));
			}
		}
		
	}
}
