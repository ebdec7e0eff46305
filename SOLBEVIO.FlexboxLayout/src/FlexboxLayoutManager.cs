/*
 * Binds a Java RecyclerView layout manager from the flexbox library, and its per-item layout
 * params, to C# through JNI. Each member looks up its Java class or method ID once, keeps it in a
 * static field, and then calls Java on the object's handle. A constructor creates a new Java
 * object only when no handle is set yet. Enum and float values cross to Java as plain int and
 * float. JustifyContent on the manager and FlexBasisPercent on each item's LayoutParams are the
 * only settings exposed.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;

namespace Android.Flexbox
{
	/// <summary>
	/// How the flex lines share the free space along the main axis (com/google/android/flexbox/JustifyContent).
	/// </summary>
	[global::Android.Runtime.Register("com/google/android/flexbox/JustifyContent", DoNotGenerateAcw = true)]
	public enum JustifyContent
	{
		/// <summary>
		/// These numbers are what crosses to Java, because the JustifyContent property casts to and
		/// from int. Renumbering a member changes which Java value is sent.
		/// </summary>
		FlexStart = 0,
		FlexEnd = 1,
		Center = 2,
		SpaceBetween = 3,
		SpaceAround = 4,
		SpaceEvenly = 5,
	}

	/// <summary>
	/// Binds com/google/android/flexbox/FlexboxLayoutManager, the RecyclerView layout manager that
	/// wraps items into flex lines. The constructor with (Context, IAttributeSet, int, int) is the
	/// one a layout's app:layoutManager attribute uses.
	/// </summary>
	[global::Android.Runtime.Register("com/google/android/flexbox/FlexboxLayoutManager", DoNotGenerateAcw = true)]
	public class FlexboxLayoutManager : RecyclerView.LayoutManager
	{
		/// <summary>
		/// Cached JNI handles. Each is zero until its first use, then reused.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II;
		static IntPtr id_getJustifyContent;
		static IntPtr id_setJustifyContent_I;

		internal static IntPtr class_ref
		{
			get { return JNIEnv.FindClass("com/google/android/flexbox/FlexboxLayoutManager", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override Type ThresholdType
		{
			get { return typeof(FlexboxLayoutManager); }
		}

		/// <summary>
		/// Wraps an existing Java object without creating a new one.
		/// </summary>
		protected FlexboxLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register(".ctor", "(Landroid/content/Context;)V", "")]
		public FlexboxLayoutManager(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java peer exists, so construction stops here
			// and no second object is created.
			if (Handle != IntPtr.Zero)
				return;

			JValue[] __args = { new JValue(context) };
			// For a managed subclass, the Java object is created from the subclass's own type and
			// constructor signature. Only an exact FlexboxLayoutManager uses the cached
			// constructor ID on the bound class.
			if (GetType() != typeof(FlexboxLayoutManager))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;)V", __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;)V");
			// StartCreateInstance allocates the object and FinishCreateInstance runs its
			// constructor with the same arguments. The local reference from the start call is
			// handed to SetHandle.
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
		}

		[global::Android.Runtime.Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", "")]
		public FlexboxLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The two ints are passed straight through as the Java constructor's defStyleAttr and
			// defStyleRes; no managed check is made on them.
			JValue[] __args = { new JValue(context), new JValue(attrs), new JValue(defStyleAttr), new JValue(defStyleRes) };
			if (GetType() != typeof(FlexboxLayoutManager))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;II)V", __args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;II)V");
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_II, __args);
		}

		/// <summary>
		/// Maps to getJustifyContent/setJustifyContent ("()I" and "(I)V"); the enum crosses as its int value.
		/// </summary>
		public virtual JustifyContent JustifyContent
		{
			[global::Android.Runtime.Register("getJustifyContent", "()I", "GetGetJustifyContentHandler")]
			get
			{
				if (id_getJustifyContent == IntPtr.Zero)
					id_getJustifyContent = JNIEnv.GetMethodID(class_ref, "getJustifyContent", "()I");
				// Same exact-type test as the constructors: subclasses get a nonvirtual call
				// against the bound class. The int is cast with no range check, so a Java value
				// outside 0 to 5 becomes an enum value with no name.
				if (GetType() == ThresholdType)
					return (JustifyContent)JNIEnv.CallIntMethod(Handle, id_getJustifyContent);
				else
					return (JustifyContent)JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getJustifyContent", "()I"));
			}
			[global::Android.Runtime.Register("setJustifyContent", "(I)V", "GetSetJustifyContent_IHandler")]
			set
			{
				if (id_setJustifyContent_I == IntPtr.Zero)
					id_setJustifyContent_I = JNIEnv.GetMethodID(class_ref, "setJustifyContent", "(I)V");
				// The value is sent as its int. For example, SpaceBetween goes across as 3.
				if (GetType() == ThresholdType)
					JNIEnv.CallVoidMethod(Handle, id_setJustifyContent_I, new JValue((int)value));
				else
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setJustifyContent", "(I)V"), new JValue((int)value));
			}
		}

		/// <summary>
		/// Binds FlexboxLayoutManager$LayoutParams: RecyclerView item params with the flex item settings.
		/// </summary>
		[global::Android.Runtime.Register("com/google/android/flexbox/FlexboxLayoutManager$LayoutParams", DoNotGenerateAcw = true)]
		public class LayoutParams : RecyclerView.LayoutParams
		{
			/// <summary>
			/// Separate JNI cache for the nested Java class. It does not share handles with the
			/// outer manager.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_getFlexBasisPercent;
			static IntPtr id_setFlexBasisPercent_F;

			internal static IntPtr class_ref
			{
				get { return JNIEnv.FindClass("com/google/android/flexbox/FlexboxLayoutManager$LayoutParams", ref java_class_handle); }
			}

			/// <summary>
			/// Calls the managed base constructor directly; no Java constructor ID is looked up
			/// here.
			/// </summary>
			[global::Android.Runtime.Register(".ctor", "(II)V", "")]
			public LayoutParams(int width, int height) : base(width, height)
			{
			}

			public virtual float FlexBasisPercent
			{
				[global::Android.Runtime.Register("getFlexBasisPercent", "()F", "GetGetFlexBasisPercentHandler")]
				get
				{
					// The ID is resolved once against the LayoutParams class.
					if (id_getFlexBasisPercent == IntPtr.Zero)
						id_getFlexBasisPercent = JNIEnv.GetMethodID(class_ref, "getFlexBasisPercent", "()F");
					// Unlike the manager's accessors, these always make a virtual call on Handle,
					// whatever the managed type is.
					return JNIEnv.CallFloatMethod(Handle, id_getFlexBasisPercent);
				}
				[global::Android.Runtime.Register("setFlexBasisPercent", "(F)V", "GetSetFlexBasisPercent_FHandler")]
				set
				{
					if (id_setFlexBasisPercent_F == IntPtr.Zero)
						id_setFlexBasisPercent_F = JNIEnv.GetMethodID(class_ref, "setFlexBasisPercent", "(F)V");
					JNIEnv.CallVoidMethod(Handle, id_setFlexBasisPercent_F, new JValue(value));
				}
			}
		}
	}
}
