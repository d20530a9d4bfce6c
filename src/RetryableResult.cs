/*
 * Wraps the Java enum Retryable.Result, the value a Retryable's run returns. It exposes the DONE
 * and RETRY constants and the enum's static valueOf and values methods. The class handle, field
 * IDs and method IDs are each looked up on first use and cached in static fields. Both static
 * methods call into Java and convert the reply into managed wrappers that own the returned local
 * references.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='Retryable.Result']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/Retryable$Result", DoNotGenerateAcw=true)]
	public sealed class RetryableResult : global::Java.Lang.Enum {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Caches the class handle in java_class_handle after the first lookup.
				return JNIEnv.FindClass ("com/squareup/leakcanary/Retryable$Result", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RetryableResult); }
		}

		static IntPtr DONE_jfieldId;

		[global::Android.Runtime.Register ("DONE")]
		public static global::Square.LeakCanary.RetryableResult Done {
			get {
				if (DONE_jfieldId == IntPtr.Zero)
					DONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DONE", "Lcom/squareup/leakcanary/Retryable$Result;");
				// The getter reads the Java static field on every access; only the field ID is
				// cached.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RetryableResult> (JNIEnv.GetStaticObjectField (class_ref, DONE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr RETRY_jfieldId;

		[global::Android.Runtime.Register ("RETRY")]
		public static global::Square.LeakCanary.RetryableResult Retry {
			get {
				if (RETRY_jfieldId == IntPtr.Zero)
					RETRY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RETRY", "Lcom/squareup/leakcanary/Retryable$Result;");
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RetryableResult> (JNIEnv.GetStaticObjectField (class_ref, RETRY_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reachable only from wrapping code; managed callers obtain values through Done, Retry,
		/// ValueOf or Values.
		/// </summary>
		internal RetryableResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='Retryable.Result']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/squareup/leakcanary/Retryable$Result;", "")]
		public static unsafe global::Square.LeakCanary.RetryableResult ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/squareup/leakcanary/Retryable$Result;");
			// Example: ValueOf("DONE") sends the Java string "DONE" to valueOf and returns the
			// same constant as Done. A name matching no constant makes Java's valueOf throw.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				global::Square.LeakCanary.RetryableResult __ret = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RetryableResult> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// The name's local reference is deleted whether valueOf returns or throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='Retryable.Result']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/squareup/leakcanary/Retryable$Result;", "")]
		public static unsafe global::Square.LeakCanary.RetryableResult[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/squareup/leakcanary/Retryable$Result;");
			// GetArray converts the returned Java array into a managed RetryableResult array,
			// taking over and releasing the array's local reference.
			return (global::Square.LeakCanary.RetryableResult[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Square.LeakCanary.RetryableResult));
		}

	}
}
