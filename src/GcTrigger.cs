/*
 * Binds the Java type com/squareup/leakcanary/GcTrigger for managed callers. GcTrigger reads the
 * Java static DEFAULT field and returns it as IGcTrigger. IGcTriggerInvoker wraps an existing Java
 * object and forwards RunGc to its runGc method, while n_RunGc routes calls made from Java to a
 * managed IGcTrigger implementation. The invoker owns a global reference to the object's runtime
 * class from construction until Dispose.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='GcTrigger']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/GcTrigger", DoNotGenerateAcw=true)]
	public abstract class GcTrigger : global::Java.Lang.Object {
		/// <summary>
		/// Resolved once when the type is initialized; used only to read the DEFAULT static.
		/// </summary>
		static IntPtr class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/GcTrigger");

		internal GcTrigger () {}

		static IntPtr DEFAULT_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='GcTrigger']/field[@name='DEFAULT']"
		[Register ("DEFAULT")]
		public static global::Square.LeakCanary.IGcTrigger Default {
			get {
				// The descriptor names the field's type as the GcTrigger class; the ID is looked
				// up once and cached.
				if (DEFAULT_jfieldId == IntPtr.Zero)
					DEFAULT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT", "Lcom/squareup/leakcanary/GcTrigger;");
				IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, DEFAULT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IGcTrigger> (__v, JniHandleOwnership.TransferLocalRef);
			}
		}

	}

	[global::System.Obsolete ("Use the 'GcTrigger' type. This type will be removed in a future release.")]
	[global::Android.Runtime.Register ("com/squareup/leakcanary/GcTrigger", DoNotGenerateAcw=true)]
	public abstract class GcTriggerConsts : Square.LeakCanary.GcTrigger {
		GcTriggerConsts ()
		{
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='GcTrigger']"
	[Register ("com/squareup/leakcanary/GcTrigger", DoNotGenerateAcw=true)]
	internal class IGcTriggerInvoker : global::Java.Lang.Object, global::Square.LeakCanary.IGcTrigger {
		IntPtr class_ref;

		public static global::Square.LeakCanary.IGcTrigger GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IGcTrigger> (handle, transfer);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IGcTriggerInvoker); }
		}

		/// <summary>
		/// Separate static handle to the GcTrigger type, used only by Validate; the instance
		/// class_ref field holds the runtime class instead.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/GcTrigger");

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle whose object is not a GcTrigger before the base constructor adopts
			// it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.squareup.leakcanary.GcTrigger"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after deletion keeps a second Dispose call from deleting the same global
			// reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IGcTriggerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_runGc;
#pragma warning disable 0169
		static Delegate GetRunGcHandler ()
		{
			if (cb_runGc == null)
				cb_runGc = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RunGc);
			return cb_runGc;
		}

		static void n_RunGc (IntPtr jnienv, IntPtr native__this)
		{
			global::Square.LeakCanary.IGcTrigger __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IGcTrigger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RunGc ();
		}
#pragma warning restore 0169

		IntPtr id_runGc;
		public void RunGc ()
		{
			// ()V means no arguments and a void return; the ID is resolved against this instance's
			// runtime class and cached per instance.
			if (id_runGc == IntPtr.Zero)
				id_runGc = JNIEnv.GetMethodID (class_ref, "runGc", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_runGc);
		}

	}
}
