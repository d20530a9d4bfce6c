/*
 * Lets managed code call run on a Java Retryable object through IRetryable, and lets Java calls to
 * run reach a managed IRetryable through n_Run. The constructor validates the handle against the
 * Retryable class and keeps a global reference to the object's concrete class. Run resolves its
 * method ID against that class on first use, and Dispose releases the reference.
 */
using System;
using Android.Runtime;
namespace Square.LeakCanary {
	
	[global::Android.Runtime.Register("com/squareup/leakcanary/Retryable", DoNotGenerateAcw=true)]
	internal class IRetryableInvoker : global::Java.Lang.Object, IRetryable {

		IntPtr class_ref;

		public static IRetryable GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRetryable> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object is not a Retryable throws here, naming its actual Java class
			// in the message.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.squareup.leakcanary.Retryable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IRetryableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_run;
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IRetryableInvoker); }
		}

		static Delegate GetRunHandler ()
		{
			if (cb_run == null)
				cb_run = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Run);
			return cb_run;
		}

		static IntPtr n_Run (IntPtr jnienv, IntPtr native__this)
		{
			global::Square.LeakCanary.IRetryable __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IRetryable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed RetryableResult is turned back into a local JNI handle so Java receives
			// an enum reference.
			return JNIEnv.ToLocalJniHandle( __this.Run () );
		}
#pragma warning disable 169
		IntPtr id_run;
#pragma warning restore 169

		public global::Square.LeakCanary.RetryableResult Run ()
		{
			if (id_run == IntPtr.Zero)
				id_run = JNIEnv.GetMethodID (class_ref, "run", "()Lcom/squareup/leakcanary/Retryable$Result;");
			// The method ID is cached per instance, so each new invoker performs one lookup; the
			// returned Result is owned by its wrapper.
			return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RetryableResult>(JNIEnv.CallObjectMethod (Handle, id_run), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/Retryable");
	}
}
