/*
 * Exposes the Java HeapDumper constants NONE and RETRY_LATER as static managed properties. Each
 * getter looks up its JNI field ID once and caches it in a static field. It then reads the Java
 * static field and wraps the result, handing ownership of the local reference to the wrapper.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='HeapDumper']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/HeapDumper", DoNotGenerateAcw=true)]
	public abstract class HeapDumper : global::Java.Lang.Object {
		static IntPtr NONE_jfieldId;

		internal HeapDumper() {}

		[global::Android.Runtime.Register ("NONE")]
		public static global::Square.LeakCanary.IHeapDumper None {
			get {
				if (NONE_jfieldId == IntPtr.Zero)
					NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/squareup/leakcanary/HeapDumper;");
				// TransferLocalRef lets the wrapper release the local reference that
				// GetStaticObjectField returned.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IHeapDumper>(JNIEnv.GetStaticObjectField(class_ref, NONE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr RETRY_LATER_jfieldId;

		[global::Android.Runtime.Register ("RETRY_LATER")]
		public static global::Java.IO.File RetryLater {
			get {
				if (RETRY_LATER_jfieldId == IntPtr.Zero)
					RETRY_LATER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RETRY_LATER", "Ljava/io/File;");
				return global::Java.Lang.Object.GetObject<global::Java.IO.File>(JNIEnv.GetStaticObjectField(class_ref, RETRY_LATER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Set during type initialization, before either getter can use it.
		/// </summary>
		static IntPtr class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/HeapDumper");
	}
}
