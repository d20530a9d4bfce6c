/*
 * Managed binding for a Java set of leak exclusions and the builder that makes it. ExcludedRefs
 * reads four map fields of its Java object into managed dictionaries of Exclusion values.
 * BuilderWithParams forwards each fluent call to the Java builder and wraps the Java object that
 * comes back. Each member looks up its JNI class, field or method ID on first use, keeps it in a
 * static field and reuses it on later calls. String arguments become temporary Java strings that
 * are deleted after the call, whether it returns or throws. ParamsBuilder can only wrap Java
 * objects handed over from Java and declares no calls of its own.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/ExcludedRefs", DoNotGenerateAcw=true)]
	public sealed class ExcludedRefs : global::Java.Lang.Object, global::Java.IO.ISerializable {

		/// <summary>
		/// Field IDs of the four maps, resolved on first read and kept for the life of the process.
		/// </summary>
		static IntPtr classNames_jfieldId;
		static IntPtr fieldNameByClassName_jfieldId;
		static IntPtr staticFieldNameByClassName_jfieldId;
		static IntPtr threadNames_jfieldId;
		/// <summary>
		/// Global class reference, zero until class_ref first runs. The nested builders each keep
		/// their own, since each is a separate Java class.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method lookup in ExcludedRefs starts here, so the class is resolved on
		/// first use and the cached handle is returned after that.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/squareup/leakcanary/ExcludedRefs", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this tells the Java.Lang.Object base which Java class and
		/// which managed type this binding is registered for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return ExcludedRefs.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ExcludedRefs); }
		}

		/// <summary>
		/// Wraps an existing Java object handed over from Java; no Java constructor runs here.
		/// </summary>
		internal ExcludedRefs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		// Each map is read as a snapshot: JavaDictionary copies the Java map, and nested maps, into
		// managed dictionaries and releases the local reference from GetObjectField.

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs']/field[@name='classNames']"
		[Register ("classNames")]
		public global::System.Collections.Generic.IDictionary<string, global::Square.LeakCanary.Exclusion> ClassNames {
			// The Java field is read on every get, so a change made on the Java side shows up in
			// the next read but not in a dictionary already returned.
			get {
				// A zero ID means not yet resolved. The descriptor Ljava/util/Map; must match the
				// Java field's declared type, or the lookup fails instead of giving an ID.
				if (classNames_jfieldId == IntPtr.Zero)
					classNames_jfieldId = JNIEnv.GetFieldID (class_ref, "classNames", "Ljava/util/Map;");
				// GetObjectField gives a new local reference, which is zero when the Java field
				// holds null.
				IntPtr __v = JNIEnv.GetObjectField (Handle, classNames_jfieldId);
				// TransferLocalRef hands that local reference over to FromJniHandle, so nothing
				// here deletes it.
				return global::Android.Runtime.JavaDictionary<string, global::Square.LeakCanary.Exclusion>.FromJniHandle (__v, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs']/field[@name='fieldNameByClassName']"
		[Register ("fieldNameByClassName")]
		public global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::Square.LeakCanary.Exclusion>> FieldNameByClassName {
			// Two-level map: the outer string key selects an inner map from string keys to
			// Exclusion, so a full lookup needs both keys.
			get {
				if (fieldNameByClassName_jfieldId == IntPtr.Zero)
					fieldNameByClassName_jfieldId = JNIEnv.GetFieldID (class_ref, "fieldNameByClassName", "Ljava/util/Map;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, fieldNameByClassName_jfieldId);
				return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IDictionary<string, global::Square.LeakCanary.Exclusion>>.FromJniHandle (__v, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs']/field[@name='staticFieldNameByClassName']"
		[Register ("staticFieldNameByClassName")]
		public global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::Square.LeakCanary.Exclusion>> StaticFieldNameByClassName {
			// Same shape and steps as FieldNameByClassName, but it reads the
			// staticFieldNameByClassName field through its own cached ID.
			get {
				if (staticFieldNameByClassName_jfieldId == IntPtr.Zero)
					staticFieldNameByClassName_jfieldId = JNIEnv.GetFieldID (class_ref, "staticFieldNameByClassName", "Ljava/util/Map;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, staticFieldNameByClassName_jfieldId);
				return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IDictionary<string, global::Square.LeakCanary.Exclusion>>.FromJniHandle (__v, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs']/field[@name='threadNames']"
		[Register ("threadNames")]
		public global::System.Collections.Generic.IDictionary<string, global::Square.LeakCanary.Exclusion> ThreadNames {
			// Same one-level shape as ClassNames. The example's listener reads ThreadNames.Count,
			// and each such read copies the whole map.
			get {
				if (threadNames_jfieldId == IntPtr.Zero)
					threadNames_jfieldId = JNIEnv.GetFieldID (class_ref, "threadNames", "Ljava/util/Map;");
				IntPtr __v = JNIEnv.GetObjectField (Handle, threadNames_jfieldId);
				return global::Android.Runtime.JavaDictionary<string, global::Square.LeakCanary.Exclusion>.FromJniHandle (__v, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']"
		[global::Android.Runtime.Register ("com/squareup/leakcanary/ExcludedRefs$BuilderWithParams", DoNotGenerateAcw=true)]
		public sealed class BuilderWithParams : global::Java.Lang.Object {
			/// <summary>
			/// Separate from ExcludedRefs.java_class_handle: each nested Java class gets its own
			/// cached global reference.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// The JNI name marks the nested class with $, as Java binary names do; a slash
					// or a dot there would name a different class.
					return JNIEnv.FindClass ("com/squareup/leakcanary/ExcludedRefs$BuilderWithParams", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return ExcludedRefs.BuilderWithParams.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ExcludedRefs.BuilderWithParams); }
			}

			/// <summary>
			/// Wraps an existing Java object handed over from Java; no Java constructor runs here.
			/// </summary>
			internal BuilderWithParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			/// <summary>
			/// Cached ID of the no-argument Java constructor, filled on the first construction of
			/// this exact type.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']/constructor[@name='ExcludedRefs.BuilderWithParams' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public BuilderWithParams ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle means the Java object already exists and this call only wraps it.
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (BuilderWithParams)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The peer holds the handle before the Java constructor runs.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// StartCreateInstance only allocates the Java object. TransferLocalRef hands the
				// allocation's local reference to the peer through SetHandle.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// The ()V constructor is called nonvirtually on class_ref, so this class's own
				// constructor runs on the object just allocated. Until it returns, that Java
				// object is not initialised.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			// Each setter returns the same Java builder, so GetObject hands back this peer; string
			// arguments are temporary Java strings, deleted in finally.

			static IntPtr id_alwaysExclude;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']/method[@name='alwaysExclude' and count(parameter)=0]"
			[Register ("alwaysExclude", "()Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;", "")]
			public global::Square.LeakCanary.ExcludedRefs.BuilderWithParams AlwaysExclude ()
			{
				// Each method below repeats this check-then-fetch step with its own static ID
				// field and its own JNI descriptor.
				if (id_alwaysExclude == IntPtr.Zero)
					id_alwaysExclude = JNIEnv.GetMethodID (class_ref, "alwaysExclude", "()Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;");
				// The Java method takes no arguments, so no JValue array is passed. The returned
				// local reference goes to GetObject to be wrapped.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ExcludedRefs.BuilderWithParams> (JNIEnv.CallObjectMethod (Handle, id_alwaysExclude), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/squareup/leakcanary/ExcludedRefs;", "")]
			public global::Square.LeakCanary.ExcludedRefs Build ()
			{
				// The descriptor's return type is ExcludedRefs, not the builder, which is why
				// Build ends the chain.
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/squareup/leakcanary/ExcludedRefs;");
				// Wraps the Java result as an ExcludedRefs peer, whose four properties then read
				// its maps.
				return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ExcludedRefs> (JNIEnv.CallObjectMethod (Handle, id_build), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_clazz_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']/method[@name='clazz' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clazz", "(Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;", "")]
			public unsafe global::Square.LeakCanary.ExcludedRefs.BuilderWithParams Clazz (string p0)
			{
				// The descriptor fixes the overload: one java.lang.String argument, returning the
				// builder. A Java overload with another parameter list would need its own ID
				// field.
				if (id_clazz_Ljava_lang_String_ == IntPtr.Zero)
					id_clazz_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "clazz", "(Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;");
				// A null p0 becomes a zero handle, which reaches Java as a null argument.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// The argument array lives only in this stack frame. That is enough, because
					// the Java call finishes before the method returns.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ExcludedRefs.BuilderWithParams> (JNIEnv.CallObjectMethod (Handle, id_clazz_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs whether the Java call returns or throws, and only after Java is done
					// with the temporary string.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_instanceField_Ljava_lang_String_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']/method[@name='instanceField' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
			[Register ("instanceField", "(Ljava/lang/String;Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;", "")]
			public unsafe global::Square.LeakCanary.ExcludedRefs.BuilderWithParams InstanceField (string p0, string p1)
			{
				// Cached ID of the two-string instanceField overload. The arguments keep their
				// order, p0 then p1.
				if (id_instanceField_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_instanceField_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "instanceField", "(Ljava/lang/String;Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					// Slot order must follow the Java signature: __args[0] is the first String
					// parameter and __args[1] the second.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ExcludedRefs.BuilderWithParams> (JNIEnv.CallObjectMethod (Handle, id_instanceField_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Both temporary strings are deleted in finally, after the call, in the order
					// they were made.
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			static IntPtr id_named_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']/method[@name='named' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("named", "(Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;", "")]
			public unsafe global::Square.LeakCanary.ExcludedRefs.BuilderWithParams Named (string p0)
			{
				// Same single-string steps as Clazz, calling the Java named method instead.
				if (id_named_Ljava_lang_String_ == IntPtr.Zero)
					id_named_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "named", "(Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ExcludedRefs.BuilderWithParams> (JNIEnv.CallObjectMethod (Handle, id_named_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_reason_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']/method[@name='reason' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("reason", "(Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;", "")]
			public unsafe global::Square.LeakCanary.ExcludedRefs.BuilderWithParams Reason (string p0)
			{
				// Cached ID of reason. Like the other setters, reason returns the builder, so
				// calls chain as the example does after Thread.
				if (id_reason_Ljava_lang_String_ == IntPtr.Zero)
					id_reason_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "reason", "(Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ExcludedRefs.BuilderWithParams> (JNIEnv.CallObjectMethod (Handle, id_reason_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_staticField_Ljava_lang_String_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']/method[@name='staticField' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
			[Register ("staticField", "(Ljava/lang/String;Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;", "")]
			public unsafe global::Square.LeakCanary.ExcludedRefs.BuilderWithParams StaticField (string p0, string p1)
			{
				// staticField takes two strings like instanceField but has its own name and
				// descriptor, so the two cannot share a cached ID.
				if (id_staticField_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_staticField_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "staticField", "(Ljava/lang/String;Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (native_p0);
					__args [1] = new JValue (native_p1);
					return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ExcludedRefs.BuilderWithParams> (JNIEnv.CallObjectMethod (Handle, id_staticField_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			static IntPtr id_thread_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.BuilderWithParams']/method[@name='thread' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("thread", "(Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;", "")]
			public unsafe global::Square.LeakCanary.ExcludedRefs.BuilderWithParams Thread (string p0)
			{
				// Cached ID of thread. In the example, thread is the first call on a new builder,
				// and the builder it returns is the one Reason then runs on.
				if (id_thread_Ljava_lang_String_ == IntPtr.Zero)
					id_thread_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "thread", "(Ljava/lang/String;)Lcom/squareup/leakcanary/ExcludedRefs$BuilderWithParams;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					return global::Java.Lang.Object.GetObject<global::Square.LeakCanary.ExcludedRefs.BuilderWithParams> (JNIEnv.CallObjectMethod (Handle, id_thread_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='ExcludedRefs.ParamsBuilder']"
		[global::Android.Runtime.Register ("com/squareup/leakcanary/ExcludedRefs$ParamsBuilder", DoNotGenerateAcw=true)]
		public sealed class ParamsBuilder : global::Java.Lang.Object {
			/// <summary>
			/// ParamsBuilder has only its class handle and the wrapping constructor. It can stand
			/// for a Java object returned from Java, but it offers no way to create one or call its
			/// methods.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/squareup/leakcanary/ExcludedRefs$ParamsBuilder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return ExcludedRefs.ParamsBuilder.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ExcludedRefs.ParamsBuilder); }
			}

			/// <summary>
			/// Wraps an existing Java object handed over from Java; no Java constructor runs here.
			/// </summary>
			internal ParamsBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}
	}
}
