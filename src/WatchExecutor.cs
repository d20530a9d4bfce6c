/*
 * Exposes the NONE constant of the Java WatchExecutor interface as a static managed property typed
 * IWatchExecutor. The field ID is fetched once and cached; each read then fetches the current
 * field value and wraps it.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='WatchExecutor']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/WatchExecutor", DoNotGenerateAcw=true)]
	public abstract class WatchExecutor : global::Java.Lang.Object {
		static IntPtr NONE_jfieldId;

		/// <summary>
		/// Internal, so only this assembly can derive from the constant holder.
		/// </summary>
		internal WatchExecutor() {}

		[global::Android.Runtime.Register ("NONE")]
		public static global::Square.LeakCanary.IWatchExecutor None {
			get {
				if (NONE_jfieldId == IntPtr.Zero)
					NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/squareup/leakcanary/WatchExecutor;");
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.IWatchExecutor>(JNIEnv.GetStaticObjectField(class_ref, NONE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/WatchExecutor");
	}
}
