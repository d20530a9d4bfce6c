/*
 * Wraps a Java object that implements HeapDumper so managed code can call it through IHeapDumper.
 * It also routes Java calls to dumpHeap into a managed IHeapDumper through n_DumpHeap, reached via
 * GetDumpHeapHandler. The constructor checks the handle's Java type and holds a global reference
 * to the object's class, which DumpHeap uses for its method lookup and Dispose releases.
 */
using System;
using Android.Runtime;
namespace Square.LeakCanary {
	
	[global::Android.Runtime.Register("com/squareup/leakcanary/HeapDumper", DoNotGenerateAcw=true)]
	internal class IHeapDumperInvoker : global::Java.Lang.Object, IHeapDumper {

		IntPtr class_ref;

		public static IHeapDumper GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IHeapDumper> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor stores the handle, so a handle of another Java type
			// throws InvalidCastException and is never wrapped.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (String.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.squareup.leakcanary.HeapDumper"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing the field keeps a second Dispose from deleting the same global reference
			// twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IHeapDumperInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// A global reference outlives the current JNI frame; the local one is deleted at once
			// so it does not stay in the local reference table.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_dumpHeap;
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IHeapDumperInvoker); }
		}

		static Delegate GetDumpHeapHandler ()
		{
			if (cb_dumpHeap == null)
				cb_dumpHeap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DumpHeap);
			return cb_dumpHeap;
		}

		static IntPtr n_DumpHeap (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because Java still owns native__this during the callback; the returned
			// File is handed back to Java as a new local handle.
			global::Square.LeakCanary.IHeapDumper __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IHeapDumper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle( __this.DumpHeap () );
		}
#pragma warning disable 169
		IntPtr id_dumpHeap;
#pragma warning restore 169

		public global::Java.IO.File DumpHeap ()
		{
			if (id_dumpHeap == IntPtr.Zero)
				id_dumpHeap = JNIEnv.GetMethodID (class_ref, "dumpHeap", "()Ljava/io/File;");
			return global::Java.Lang.Object.GetObject<global::Java.IO.File>(JNIEnv.CallObjectMethod (Handle, id_dumpHeap), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/HeapDumper");
	}
}
