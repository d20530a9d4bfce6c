/*
 * Wraps a Java object of type com/squareup/leakcanary/Exclusion and exposes its four instance
 * fields, one boolean and three strings, as read-write properties. Each accessor resolves its JNI
 * field ID on first use against the lazily found class handle and caches it in a static. It then
 * reads or writes that field on the object behind Handle. Instances come only from existing Java
 * references through the internal constructor; no Java constructor is called here.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='Exclusion']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/Exclusion", DoNotGenerateAcw=true)]
	public sealed class Exclusion : global::Java.Lang.Object, global::Java.IO.ISerializable {
		static IntPtr alwaysExclude_jfieldId;
		static IntPtr matching_jfieldId;
		static IntPtr name_jfieldId;
		static IntPtr reason_jfieldId;
		/// <summary>
		/// Backing store for class_ref; FindClass with a ref argument fills it on the first read
		/// and returns it afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/squareup/leakcanary/Exclusion", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return Exclusion.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Exclusion); }
		}

		/// <summary>
		/// Adopts an existing Java reference; transfer decides whether this wrapper takes ownership
		/// of that reference.
		/// </summary>
		internal Exclusion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='Exclusion']/field[@name='alwaysExclude']"
		[Register ("alwaysExclude")]
		public bool AlwaysExclude {
			get {
				// Z is the JNI descriptor for a Java boolean field; the ID is shared by all
				// instances because it depends only on the class.
				if (alwaysExclude_jfieldId == IntPtr.Zero)
					alwaysExclude_jfieldId = JNIEnv.GetFieldID (class_ref, "alwaysExclude", "Z");
				bool __v = JNIEnv.GetBooleanField (Handle, alwaysExclude_jfieldId);
				return __v;
			}
			set {
				if (alwaysExclude_jfieldId == IntPtr.Zero)
					alwaysExclude_jfieldId = JNIEnv.GetFieldID (class_ref, "alwaysExclude", "Z");
				try {
					JNIEnv.SetField (Handle, alwaysExclude_jfieldId, value);
				} finally {
				}
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='Exclusion']/field[@name='matching']"
		[Register ("matching")]
		public string Matching {
			get {
				if (matching_jfieldId == IntPtr.Zero)
					matching_jfieldId = JNIEnv.GetFieldID (class_ref, "matching", "Ljava/lang/String;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, matching_jfieldId);
				// GetString turns the Java string into a managed one and, through
				// TransferLocalRef, frees the local reference returned by GetObjectField.
				return JNIEnv.GetString (__v, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (matching_jfieldId == IntPtr.Zero)
					matching_jfieldId = JNIEnv.GetFieldID (class_ref, "matching", "Ljava/lang/String;");
				// NewString creates a Java string as a local reference. The finally block deletes
				// it after SetField, because the Java field then holds its own reference to the
				// string, and it also deletes it if SetField throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, matching_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='Exclusion']/field[@name='name']"
		[Register ("name")]
		public string Name {
			get {
				// Same lookup, read and write pattern as Matching, applied to the Java field named
				// name.
				if (name_jfieldId == IntPtr.Zero)
					name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, name_jfieldId);
				return JNIEnv.GetString (__v, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (name_jfieldId == IntPtr.Zero)
					name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, name_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='Exclusion']/field[@name='reason']"
		[Register ("reason")]
		public string Reason {
			get {
				// Same pattern again for the Java field named reason; the getter and setter share
				// one cached ID.
				if (reason_jfieldId == IntPtr.Zero)
					reason_jfieldId = JNIEnv.GetFieldID (class_ref, "reason", "Ljava/lang/String;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, reason_jfieldId);
				return JNIEnv.GetString (__v, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (reason_jfieldId == IntPtr.Zero)
					reason_jfieldId = JNIEnv.GetFieldID (class_ref, "reason", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, reason_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

	}
}
