/*
 * Bridges the Java WatchExecutor interface in both directions. Execute forwards a managed
 * IRetryable to the Java object's execute method, and
 * n_Execute_Lcom_squareup_leakcanary_Retryable_ carries Java calls to execute into a managed
 * IWatchExecutor. Construction validates the handle and pins the object's class with a global
 * reference used for the method lookup; Dispose deletes that reference. The handler delegate is
 * created once and shared through a static field.
 */
using System;
using Android.Runtime;
namespace Square.LeakCanary {
	
	[global::Android.Runtime.Register("com/squareup/leakcanary/WatchExecutor", DoNotGenerateAcw=true)]
	internal class IWatchExecutorInvoker : global::Java.Lang.Object, IWatchExecutor {

		IntPtr class_ref;

		public static IWatchExecutor GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IWatchExecutor> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.squareup.leakcanary.WatchExecutor"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IWatchExecutorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives the runtime class of the wrapped object rather than the
			// WatchExecutor interface, so GetMethodID finds the implementing method.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_execute_Lcom_squareup_leakcanary_Retryable_;
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IWatchExecutorInvoker); }
		}

		static Delegate GetExecute_Lcom_squareup_leakcanary_Retryable_Handler ()
		{
			// Built once on first request and reused, so every registration receives the same
			// delegate.
			if (cb_execute_Lcom_squareup_leakcanary_Retryable_ == null)
				cb_execute_Lcom_squareup_leakcanary_Retryable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Execute_Lcom_squareup_leakcanary_Retryable_);
			return cb_execute_Lcom_squareup_leakcanary_Retryable_;
		}

		static void n_Execute_Lcom_squareup_leakcanary_Retryable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Square.LeakCanary.IWatchExecutor __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IWatchExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Neither handle is taken over: Java owns both references for the length of the
			// callback, so the wrappers must not delete them.
			global::Square.LeakCanary.IRetryable p0 = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IRetryable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Execute (p0);
		}
#pragma warning disable 169
		IntPtr id_execute_Lcom_squareup_leakcanary_Retryable_;
#pragma warning restore 169

		public void Execute (global::Square.LeakCanary.IRetryable p0)
		{
			if (id_execute_Lcom_squareup_leakcanary_Retryable_ == IntPtr.Zero)
				id_execute_Lcom_squareup_leakcanary_Retryable_ = JNIEnv.GetMethodID (class_ref, "execute", "(Lcom/squareup/leakcanary/Retryable;)V");
			// The IRetryable is passed by its Java handle inside a JValue; execute returns
			// nothing, so no result is wrapped.
			JNIEnv.CallVoidMethod (Handle, id_execute_Lcom_squareup_leakcanary_Retryable_, new JValue (p0));
		}

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/WatchExecutor");
	}
}
