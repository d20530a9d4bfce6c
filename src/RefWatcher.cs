/*
 * Wraps the Java RefWatcher class so managed code can reach its DISABLED instance and call either
 * watch overload. The class handle is found once through FindClass and cached in
 * java_class_handle. Each member then caches its own field or method ID in a static field on first
 * use. Instances come only from existing Java references, through the internal constructor.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='RefWatcher']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/RefWatcher", DoNotGenerateAcw=true)]
	public sealed class RefWatcher : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The ref overload stores the handle found on the first call, so later reads skip
				// the class lookup.
				return JNIEnv.FindClass ("com/squareup/leakcanary/RefWatcher", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RefWatcher); }
		}

		static IntPtr DISABLED_jfieldId;

		[global::Android.Runtime.Register ("DISABLED")]
		public static global::Square.LeakCanary.RefWatcher Disabled {
			get {
				if (DISABLED_jfieldId == IntPtr.Zero)
					DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/squareup/leakcanary/RefWatcher;");
				// Reads DISABLED on each access and wraps it, taking over the local reference that
				// the field read returned.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.RefWatcher> (JNIEnv.GetStaticObjectField (class_ref, DISABLED_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		internal RefWatcher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_watch_Ljava_lang_Object_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='RefWatcher']/method[@name='watch' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("watch", "(Ljava/lang/Object;)V", "")]
		public unsafe void Watch (global::Java.Lang.Object p0)
		{
			if (id_watch_Ljava_lang_Object_ == IntPtr.Zero)
				id_watch_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "watch", "(Ljava/lang/Object;)V");
			// p0 goes to Java as its object handle; no local reference is created here, so none
			// needs deleting.
			JNIEnv.CallVoidMethod  (Handle, id_watch_Ljava_lang_Object_, new JValue (p0));
		}

		static IntPtr id_watch_Ljava_lang_Object_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='RefWatcher']/method[@name='watch' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.String']]"
		[Register ("watch", "(Ljava/lang/Object;Ljava/lang/String;)V", "")]
		public unsafe void Watch (global::Java.Lang.Object p0, string p1)
		{
			if (id_watch_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
				id_watch_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "watch", "(Ljava/lang/Object;Ljava/lang/String;)V");
			// The managed string is copied into a new Java string, and that local reference
			// belongs to this method.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JNIEnv.CallVoidMethod  (Handle, id_watch_Ljava_lang_Object_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			} finally {
				// Runs even when watch throws, so the Java string's local reference is always
				// released.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

	}
}
