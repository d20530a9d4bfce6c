/*
 * Exposes the Java type com/squareup/leakcanary/DebuggerControl to managed code in two roles. The
 * abstract DebuggerControl class only reads the Java static NONE field and wraps it as
 * IDebuggerControl. IDebuggerControlInvoker wraps an existing Java object of that type and
 * forwards IsDebuggerAttached to its isDebuggerAttached method over JNI. n_IsDebuggerAttached
 * carries calls from Java back to a managed implementation. Field and method IDs are looked up on
 * first use and cached, so later reads skip the lookup.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='DebuggerControl']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/DebuggerControl", DoNotGenerateAcw=true)]
	public abstract class DebuggerControl : global::Java.Lang.Object {
		/// <summary>
		/// Class handle resolved once in the static initializer and shared by every read of None.
		/// </summary>
		static IntPtr class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/DebuggerControl");

		/// <summary>
		/// Internal constructor: the class only carries the NONE constant and is never created.
		/// </summary>
		internal DebuggerControl () {}

		static IntPtr NONE_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='DebuggerControl']/field[@name='NONE']"
		[Register ("NONE")]
		public static global::Square.LeakCanary.IDebuggerControl None {
			get {
				// The static field ID is resolved on the first read and kept; zero means it has
				// not been looked up yet.
				if (NONE_jfieldId == IntPtr.Zero)
					NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/squareup/leakcanary/DebuggerControl;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
				// TransferLocalRef hands the local reference from GetStaticObjectField to the
				// returned wrapper, so no separate DeleteLocalRef is needed here.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IDebuggerControl> (__v, JniHandleOwnership.TransferLocalRef);
			}
		}

	}

	[global::System.Obsolete ("Use the 'DebuggerControl' type. This type will be removed in a future release.")]
	[global::Android.Runtime.Register ("com/squareup/leakcanary/DebuggerControl", DoNotGenerateAcw=true)]
	public abstract class DebuggerControlConsts : Square.LeakCanary.DebuggerControl {
		/// <summary>
		/// Private constructor: nothing outside this type can instantiate it.
		/// </summary>
		DebuggerControlConsts ()
		{
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='DebuggerControl']"
	[Register ("com/squareup/leakcanary/DebuggerControl", DoNotGenerateAcw=true)]
	internal class IDebuggerControlInvoker : global::Java.Lang.Object, global::Square.LeakCanary.IDebuggerControl {
		/// <summary>
		/// Per-instance global reference to the wrapped object's own runtime class, used as
		/// ThresholdClass and for method lookups; it is created in the constructor and released in
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Square.LeakCanary.IDebuggerControl GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IDebuggerControl> (handle, transfer);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IDebuggerControlInvoker); }
		}

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/DebuggerControl");

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor takes the handle, so an object of another type
			// raises InvalidCastException instead of being wrapped.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.squareup.leakcanary.DebuggerControl"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference and zeroes it, so a repeated Dispose does not
			// delete it a second time.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDebuggerControlInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference; it is promoted to a global one so it
			// outlives this call, and then the local copy is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_isDebuggerAttached;
#pragma warning disable 0169
		static Delegate GetIsDebuggerAttachedHandler ()
		{
			// The marshalling delegate is created once and reused for every call that Java routes
			// here.
			if (cb_isDebuggerAttached == null)
				cb_isDebuggerAttached = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDebuggerAttached);
			return cb_isDebuggerAttached;
		}

		static bool n_IsDebuggerAttached (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the reference belongs to the JNI call frame, so the wrapper must not
			// release it.
			global::Square.LeakCanary.IDebuggerControl __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IDebuggerControl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDebuggerAttached;
		}
#pragma warning restore 0169

		IntPtr id_isDebuggerAttached;
		public bool IsDebuggerAttached {
			get {
				// The method ID is cached per instance because it is resolved against this
				// instance's class_ref; the signature ()Z means no arguments and a boolean result.
				if (id_isDebuggerAttached == IntPtr.Zero)
					id_isDebuggerAttached = JNIEnv.GetMethodID (class_ref, "isDebuggerAttached", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_isDebuggerAttached);
			}
		}

	}
}
