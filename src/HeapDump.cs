/*
 * Wraps a Java com/squareup/leakcanary/HeapDump object. Its seven instance fields are exposed as
 * read-write properties, and a seven-argument constructor creates a new Java instance from managed
 * values. The nested Listener types bind its Listener type. Listener reads the static NONE value,
 * IListenerInvoker forwards Analyze to a Java implementation, and IListenerImplementor is a
 * Java-visible object that turns analyze calls into a managed EventHandler. IListener ties the
 * invoker's handler to the Java method. Every field and method ID is looked up on first use and
 * cached, and object arguments cross as JNI references whose ownership is stated at each call.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/HeapDump", DoNotGenerateAcw=true)]
	public sealed class HeapDump : global::Java.Lang.Object, global::Java.IO.ISerializable {

		static IntPtr excludedRefs_jfieldId;
		static IntPtr gcDurationMs_jfieldId;
		static IntPtr heapDumpDurationMs_jfieldId;
		static IntPtr heapDumpFile_jfieldId;
		static IntPtr referenceKey_jfieldId;
		static IntPtr referenceName_jfieldId;
		static IntPtr watchDurationMs_jfieldId;
		/// <summary>
		/// Filled by FindClass on the first read of class_ref and reused afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/squareup/leakcanary/HeapDump", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return HeapDump.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (HeapDump); }
		}

		/// <summary>
		/// Wraps an existing Java reference; the public constructor is the one that creates a new
		/// Java object.
		/// </summary>
		internal HeapDump (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump']/field[@name='excludedRefs']"
		[Register ("excludedRefs")]
		public ExcludedRefs ExcludedRefs {
			get {
				if (excludedRefs_jfieldId == IntPtr.Zero)
					excludedRefs_jfieldId = JNIEnv.GetFieldID (class_ref, "excludedRefs", "Lcom/squareup/leakcanary/ExcludedRefs;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, excludedRefs_jfieldId);
				// The object field comes back as a local reference, which TransferLocalRef hands
				// to the returned ExcludedRefs wrapper.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ExcludedRefs> (__v, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (excludedRefs_jfieldId == IntPtr.Zero)
					excludedRefs_jfieldId = JNIEnv.GetFieldID (class_ref, "excludedRefs", "Lcom/squareup/leakcanary/ExcludedRefs;");
				// ToLocalJniHandle yields a new local reference to the value's Java object; it is
				// deleted in finally once SetField has stored it in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, excludedRefs_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump']/field[@name='gcDurationMs']"
		[Register ("gcDurationMs")]
		public long GcDurationMs {
			get {
				// J is the JNI descriptor for a Java long, which matches the 64-bit C# long; the
				// getter and setter share this cached ID.
				if (gcDurationMs_jfieldId == IntPtr.Zero)
					gcDurationMs_jfieldId = JNIEnv.GetFieldID (class_ref, "gcDurationMs", "J");
				long __v = JNIEnv.GetLongField (Handle, gcDurationMs_jfieldId);
				return __v;
			}
			set {
				if (gcDurationMs_jfieldId == IntPtr.Zero)
					gcDurationMs_jfieldId = JNIEnv.GetFieldID (class_ref, "gcDurationMs", "J");
				try {
					JNIEnv.SetField (Handle, gcDurationMs_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump']/field[@name='heapDumpDurationMs']"
		[Register ("heapDumpDurationMs")]
		public long HeapDumpDurationMs {
			get {
				if (heapDumpDurationMs_jfieldId == IntPtr.Zero)
					heapDumpDurationMs_jfieldId = JNIEnv.GetFieldID (class_ref, "heapDumpDurationMs", "J");
				long __v = JNIEnv.GetLongField (Handle, heapDumpDurationMs_jfieldId);
				return __v;
			}
			set {
				if (heapDumpDurationMs_jfieldId == IntPtr.Zero)
					heapDumpDurationMs_jfieldId = JNIEnv.GetFieldID (class_ref, "heapDumpDurationMs", "J");
				try {
					JNIEnv.SetField (Handle, heapDumpDurationMs_jfieldId, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump']/field[@name='heapDumpFile']"
		[Register ("heapDumpFile")]
		public global::Java.IO.File HeapDumpFile {
			get {
				if (heapDumpFile_jfieldId == IntPtr.Zero)
					heapDumpFile_jfieldId = JNIEnv.GetFieldID (class_ref, "heapDumpFile", "Ljava/io/File;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, heapDumpFile_jfieldId);
				// Wrapped as Java.IO.File with TransferLocalRef, so the wrapper takes over the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Java.IO.File> (__v, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (heapDumpFile_jfieldId == IntPtr.Zero)
					heapDumpFile_jfieldId = JNIEnv.GetFieldID (class_ref, "heapDumpFile", "Ljava/io/File;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, heapDumpFile_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump']/field[@name='referenceKey']"
		[Register ("referenceKey")]
		public string ReferenceKey {
			get {
				if (referenceKey_jfieldId == IntPtr.Zero)
					referenceKey_jfieldId = JNIEnv.GetFieldID (class_ref, "referenceKey", "Ljava/lang/String;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, referenceKey_jfieldId);
				return JNIEnv.GetString (__v, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (referenceKey_jfieldId == IntPtr.Zero)
					referenceKey_jfieldId = JNIEnv.GetFieldID (class_ref, "referenceKey", "Ljava/lang/String;");
				// Converted to a Java string local reference, which is freed after the field has
				// been set.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, referenceKey_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump']/field[@name='referenceName']"
		[Register ("referenceName")]
		public string ReferenceName {
			get {
				if (referenceName_jfieldId == IntPtr.Zero)
					referenceName_jfieldId = JNIEnv.GetFieldID (class_ref, "referenceName", "Ljava/lang/String;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, referenceName_jfieldId);
				return JNIEnv.GetString (__v, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (referenceName_jfieldId == IntPtr.Zero)
					referenceName_jfieldId = JNIEnv.GetFieldID (class_ref, "referenceName", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, referenceName_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump']/field[@name='watchDurationMs']"
		[Register ("watchDurationMs")]
		public long WatchDurationMs {
			// Same long-field pattern as GcDurationMs, with its own cached ID.
			get {
				if (watchDurationMs_jfieldId == IntPtr.Zero)
					watchDurationMs_jfieldId = JNIEnv.GetFieldID (class_ref, "watchDurationMs", "J");
				long __v = JNIEnv.GetLongField (Handle, watchDurationMs_jfieldId);
				return __v;
			}
			set {
				if (watchDurationMs_jfieldId == IntPtr.Zero)
					watchDurationMs_jfieldId = JNIEnv.GetFieldID (class_ref, "watchDurationMs", "J");
				try {
					JNIEnv.SetField (Handle, watchDurationMs_jfieldId, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static constructor ID keyed by the full signature; it is resolved on the first
		/// construction of a HeapDump and reused after that.
		/// </summary>
		static IntPtr id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_Lcom_squareup_leakcanary_ExcludedRefs_JJJ;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump']/constructor[@name='HeapDump' and count(parameter)=7 and parameter[1][@type='java.io.File'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.squareup.leakcanary.ExcludedRefs'] and parameter[5][@type='long'] and parameter[6][@type='long'] and parameter[7][@type='long']]"
		[Register (".ctor", "(Ljava/io/File;Ljava/lang/String;Ljava/lang/String;Lcom/squareup/leakcanary/ExcludedRefs;JJJ)V", "")]
		public unsafe HeapDump (global::Java.IO.File p0, string p1, string p2, global::Square.LeakCanary.ExcludedRefs p3, long p4, long p5, long p6)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes no handle; if Handle is already set at this point, the Java
			// object exists and nothing more is created.
			if (Handle != IntPtr.Zero)
				return;

			// The two managed strings become Java string local references before the argument
			// array is built; p0 and p3 are passed by their existing handles.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Seven JValues in signature order: File, String, String, ExcludedRefs, and then
				// p4, p5 and p6 for the three J entries before )V.
				JValue* __args = stackalloc JValue [7];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
				// For a runtime type other than HeapDump, the Java object is created from that
				// type's registered Java class through the signature string, not through the
				// cached constructor ID.
				if (GetType () != typeof (HeapDump)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/io/File;Ljava/lang/String;Ljava/lang/String;Lcom/squareup/leakcanary/ExcludedRefs;JJJ)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/io/File;Ljava/lang/String;Ljava/lang/String;Lcom/squareup/leakcanary/ExcludedRefs;JJJ)V", __args);
					return;
				}

				// <init> is the JNI name of a Java constructor; the ID is resolved against the
				// HeapDump class only once.
				if (id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_Lcom_squareup_leakcanary_ExcludedRefs_JJJ == IntPtr.Zero)
					id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_Lcom_squareup_leakcanary_ExcludedRefs_JJJ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/io/File;Ljava/lang/String;Ljava/lang/String;Lcom/squareup/leakcanary/ExcludedRefs;JJJ)V");
				// StartCreateInstance allocates the Java object and SetHandle adopts its local
				// reference; FinishCreateInstance then runs the constructor with the same seven
				// arguments.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_Lcom_squareup_leakcanary_ExcludedRefs_JJJ, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_io_File_Ljava_lang_String_Ljava_lang_String_Lcom_squareup_leakcanary_ExcludedRefs_JJJ, __args);
			} finally {
				// Runs on every exit path, including the early return and a throwing constructor;
				// the Java object keeps its own references to the strings.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump.Listener']"
		[Register ("com/squareup/leakcanary/HeapDump$Listener", DoNotGenerateAcw=true)]
		public abstract class Listener : global::Java.Lang.Object {
			/// <summary>
			/// Class handle of the nested Java type HeapDump$Listener; in JNI class names, $
			/// separates a nested class from its outer class.
			/// </summary>
			static IntPtr class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/HeapDump$Listener");

			internal Listener () {}

			static IntPtr NONE_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='HeapDump.Listener']/field[@name='NONE']"
			[Register ("NONE")]
			public static global::Square.LeakCanary.HeapDump.IListener None {
				get {
					// The descriptor's type is HeapDump$Listener; the ID is cached after the first
					// read of None.
					if (NONE_jfieldId == IntPtr.Zero)
						NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/squareup/leakcanary/HeapDump$Listener;");
					IntPtr __v = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.HeapDump.IListener> (__v, JniHandleOwnership.TransferLocalRef);
				}
			}

		}

		[global::System.Obsolete ("Use the 'Listener' type. This type will be removed in a future release.")]
		[global::Android.Runtime.Register ("com/squareup/leakcanary/HeapDump$Listener", DoNotGenerateAcw=true)]
		public abstract class ListenerConsts : Square.LeakCanary.HeapDump.Listener {
			ListenerConsts ()
			{
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='HeapDump.Listener']"
		[Register ("com/squareup/leakcanary/HeapDump$Listener", DoNotGenerateAcw=true)]
		internal class IListenerInvoker : global::Java.Lang.Object, global::Square.LeakCanary.HeapDump.IListener {
			/// <summary>
			/// Global reference to the wrapped object's runtime class, held per instance and
			/// released in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static global::Square.LeakCanary.HeapDump.IListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.HeapDump.IListener> (handle, transfer);
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IListenerInvoker); }
			}

			/// <summary>
			/// Static handle to HeapDump$Listener, used only by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/squareup/leakcanary/HeapDump$Listener");

			static IntPtr Validate (IntPtr handle)
			{
				// Checked against HeapDump$Listener before the base constructor stores the handle,
				// so an object of another type throws InvalidCastException.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.squareup.leakcanary.HeapDump.Listener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Releases the global class reference taken in the constructor; zeroing it makes a
				// later Dispose skip the delete.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The local class reference is promoted to a global one so method IDs stay
				// resolvable for the wrapper's lifetime; the local one is freed right away.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_analyze_Lcom_squareup_leakcanary_HeapDump_;
#pragma warning disable 0169
			static Delegate GetAnalyze_Lcom_squareup_leakcanary_HeapDump_Handler ()
			{
				// Created once; the delegate receives the JNI environment, the Java this and the
				// HeapDump argument as three IntPtrs.
				if (cb_analyze_Lcom_squareup_leakcanary_HeapDump_ == null)
					cb_analyze_Lcom_squareup_leakcanary_HeapDump_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Analyze_Lcom_squareup_leakcanary_HeapDump_);
				return cb_analyze_Lcom_squareup_leakcanary_HeapDump_;
			}

			static void n_Analyze_Lcom_squareup_leakcanary_HeapDump_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Both references belong to the Java caller for the duration of the call, so each
				// wrapper is built with DoNotTransfer and releases neither.
				global::Square.LeakCanary.HeapDump.IListener __this = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.HeapDump.IListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Square.LeakCanary.HeapDump p0 = global::Java.Lang.Object.GetObject<global::Square.LeakCanary.HeapDump> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Analyze (p0);
			}
#pragma warning restore 0169

			IntPtr id_analyze_Lcom_squareup_leakcanary_HeapDump_;
			public unsafe void Analyze (global::Square.LeakCanary.HeapDump p0)
			{
				// analyze takes one HeapDump and returns void; the ID is cached per instance
				// because class_ref can differ between wrapped objects.
				if (id_analyze_Lcom_squareup_leakcanary_HeapDump_ == IntPtr.Zero)
					id_analyze_Lcom_squareup_leakcanary_HeapDump_ = JNIEnv.GetMethodID (class_ref, "analyze", "(Lcom/squareup/leakcanary/HeapDump;)V");
				// One JValue carries p0's handle, which the Java method receives as its only
				// argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod  (Handle, id_analyze_Lcom_squareup_leakcanary_HeapDump_, __args);
			}

		}

		/// <summary>
		/// Event data for one analyze call: P0 is the HeapDump that Java passed to the listener.
		/// </summary>
		public class EventArgs : global::System.EventArgs {

			global::Square.LeakCanary.HeapDump p0;

			public EventArgs (global::Square.LeakCanary.HeapDump p0)
			{
				this.p0 = p0;
			}

			public global::Square.LeakCanary.HeapDump P0 { get { return p0; } }
		}

		[global::Android.Runtime.Register ("mono/com/squareup/leakcanary/HeapDump_ListenerImplementor")]
		internal sealed class IListenerImplementor : global::Java.Lang.Object, IListener {

			/// <summary>
			/// Object reported as the sender of each event; it is fixed at construction.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates a new Java object of the registered implementor class through its
			/// no-argument constructor: StartCreateInstance allocates it, the base adopts the local
			/// reference, and FinishCreateInstance runs the constructor.
			/// </summary>
			public IListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/squareup/leakcanary/HeapDump_ListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Subscribers invoked on each analyze call from Java; when this is null, Analyze does
			/// nothing.
			/// </summary>
			public global::System.EventHandler<Square.LeakCanary.HeapDump.EventArgs> Handler;

			public void Analyze (global::Square.LeakCanary.HeapDump p0)
			{
				// Copying to a local first means a handler removed between the null check and the
				// call cannot leave the call with null.
				global::System.EventHandler<Square.LeakCanary.HeapDump.EventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new EventArgs (p0));
			}

			internal static bool __IsEmpty (global::Square.LeakCanary.HeapDump.IListenerImplementor value)
			{
				// True when no subscriber remains, for example after the last handler has been
				// removed.
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='HeapDump.Listener']"
		[Register ("com/squareup/leakcanary/HeapDump$Listener", "", "Square.LeakCanary.HeapDump/IListenerInvoker")]
		public interface IListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='HeapDump.Listener']/method[@name='analyze' and count(parameter)=1 and parameter[1][@type='com.squareup.leakcanary.HeapDump']]"
			[Register ("analyze", "(Lcom/squareup/leakcanary/HeapDump;)V", "GetAnalyze_Lcom_squareup_leakcanary_HeapDump_Handler:Square.LeakCanary.HeapDump/IListenerInvoker, LeakCanary.Watcher")]
			void Analyze (global::Square.LeakCanary.HeapDump p0);
		}
	}
}
