// Stand-in for the Xamarin.Android runtime (Mono.Android.dll): JNIEnv calls straight through the JNI
// function table of a real JVM, which it starts in this process on first use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime {
	public static unsafe class JNIEnv {
		static readonly object vm_lock = new object ();
		static IntPtr vm;
		[ThreadStatic] static IntPtr env;
		static readonly Dictionary<Type, IntPtr> type_classes = new Dictionary<Type, IntPtr> ();

		// This thread's JNIEnv*: a thread that has none is attached to the VM as a daemon; a callback
		// from Java sets the one Java passed in.
		internal static IntPtr Handle {
			get {
				if (env == IntPtr.Zero)
					env = Attach ();
				return env;
			}
			set { env = value; }
		}

		static IntPtr* Table (out IntPtr e)
		{
			e = Handle;
			return *(IntPtr**) e;
		}

		static IntPtr Attach ()
		{
			lock (vm_lock) {
				if (vm == IntPtr.Zero)
					return CreateVM ();
			}
			IntPtr e;
			var attach = (delegate* unmanaged<IntPtr, IntPtr*, IntPtr, int>) (*(IntPtr**) vm) [7];
			if (attach (vm, &e, IntPtr.Zero) != 0)
				throw new InvalidOperationException ("The thread could not be attached to the JVM.");
			return e;
		}

		struct JavaVMOption {
			public IntPtr optionString, extraInfo;
		}

		struct JavaVMInitArgs {
			public int version, nOptions;
			public JavaVMOption* options;
			public byte ignoreUnrecognized;
		}

		// Once per process: loads libjvm, creates the VM with every jar beside the application on its
		// class path, and registers the native method that Java classes of managed types call.
		static IntPtr CreateVM ()
		{
			// This stub starts a JVM in the process, locating libjvm through JAVA_HOME or a java
			// on PATH. Xamarin.Android runs inside the app's existing Android runtime and starts
			// no VM.
			var create = (delegate* unmanaged<IntPtr*, IntPtr*, JavaVMInitArgs*, int>) NativeLibrary.GetExport (NativeLibrary.Load (FindLibJvm ()), "JNI_CreateJavaVM");
			string class_path = string.Join (":", Directory.GetFiles (AppContext.BaseDirectory, "*.jar"));
			var options = stackalloc JavaVMOption [2];
			options [0].optionString = Marshal.StringToCoTaskMemUTF8 ("-Djava.class.path=" + class_path);
			options [1].optionString = Marshal.StringToCoTaskMemUTF8 ("-Xrs");
			options [0].extraInfo = options [1].extraInfo = IntPtr.Zero;
			var args = new JavaVMInitArgs { version = 0x00010008, nOptions = 2, options = options };
			IntPtr v, e;
			int rc = create (&v, &e, &args);
			Marshal.FreeCoTaskMem (options [0].optionString);
			Marshal.FreeCoTaskMem (options [1].optionString);
			if (rc != 0)
				throw new InvalidOperationException ("JNI_CreateJavaVM failed: " + rc);
			env = e;
			vm = v;
			CallableWrappers.RegisterNatives (e);
			return e;
		}

		static string FindLibJvm ()
		{
			string home = Environment.GetEnvironmentVariable ("JAVA_HOME");
			if (!string.IsNullOrEmpty (home) && System.IO.File.Exists (Path.Combine (home, "lib/server/libjvm.so")))
				return Path.Combine (home, "lib/server/libjvm.so");
			foreach (string dir in (Environment.GetEnvironmentVariable ("PATH") ?? "").Split (':')) {
				var java = new FileInfo (Path.Combine (dir, "java"));
				if (java.Exists)
					return Path.GetFullPath (Path.Combine (Path.GetDirectoryName ((java.ResolveLinkTarget (true) ?? java).FullName), "../lib/server/libjvm.so"));
			}
			throw new InvalidOperationException ("No JVM found: set JAVA_HOME or put java on PATH.");
		}

		// A pending Java exception is cleared and thrown as Java.Lang.Throwable.
		static void Check ()
		{
			// Every pending Java exception surfaces here as a plain Java.Lang.Throwable carrying
			// only the toString text. Xamarin.Android throws the managed peer of the exception's
			// own Java type, so a catch for a specific bound exception type does not match in this
			// stub.
			var f = Table (out IntPtr e);
			IntPtr ex = ((delegate* unmanaged<IntPtr, IntPtr>) f [15]) (e);
			if (ex == IntPtr.Zero)
				return;
			((delegate* unmanaged<IntPtr, void>) f [17]) (e);
			IntPtr to_string = GetMethodID (FindClass ("java/lang/Object", ref object_class), "toString", "()Ljava/lang/String;");
			throw new Java.Lang.Throwable (GetString (CallObjectMethod (ex, to_string), JniHandleOwnership.TransferLocalRef));
		}

		static IntPtr object_class, system_class, identity_hash;

		internal static int IdentityHash (IntPtr jobject)
		{
			if (identity_hash == IntPtr.Zero)
				identity_hash = GetStaticMethodID (FindClass ("java/lang/System", ref system_class), "identityHashCode", "(Ljava/lang/Object;)I");
			var f = Table (out IntPtr e);
			JValue arg = new JValue (jobject);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, int>) f [131]) (e, system_class, identity_hash, &arg);
		}

		static IntPtr WithName (int index, IntPtr jclass, string name, string signature)
		{
			var f = Table (out IntPtr e);
			IntPtr n = Marshal.StringToCoTaskMemUTF8 (name), s = Marshal.StringToCoTaskMemUTF8 (signature);
			IntPtr id = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) f [index]) (e, jclass, n, s);
			Marshal.FreeCoTaskMem (n);
			Marshal.FreeCoTaskMem (s);
			Check ();
			return id;
		}

		// Returns a global reference.
		public static IntPtr FindClass (string classname)
		{
			var f = Table (out IntPtr e);
			IntPtr n = Marshal.StringToCoTaskMemUTF8 (classname);
			IntPtr local = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [6]) (e, n);
			Marshal.FreeCoTaskMem (n);
			Check ();
			IntPtr global = NewGlobalRef (local);
			DeleteLocalRef (local);
			return global;
		}

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => WithName (33, kls, name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => WithName (113, kls, name, signature);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => WithName (94, kls, name, signature);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => WithName (144, kls, name, signature);

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [21]) (e, jobject);
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
			var f = Table (out IntPtr e);
			if (jobject != IntPtr.Zero)
				((delegate* unmanaged<IntPtr, IntPtr, void>) f [22]) (e, jobject);
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
			var f = Table (out IntPtr e);
			if (jobject != IntPtr.Zero)
				((delegate* unmanaged<IntPtr, IntPtr, void>) f [23]) (e, jobject);
		}

		// Gives up the reference that a transfer hands over.
		internal static void Release (IntPtr jobject, JniHandleOwnership transfer)
		{
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (jobject);
			else if (transfer == JniHandleOwnership.TransferGlobalRef)
				DeleteGlobalRef (jobject);
		}

		internal static bool IsSameObject (IntPtr ref1, IntPtr ref2)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte>) f [24]) (e, ref1, ref2) != 0;
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			if (value == null || value.Handle == IntPtr.Zero)
				return IntPtr.Zero;
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [25]) (e, value.Handle);
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [31]) (e, jobject);
		}

		internal static IntPtr GetSuperclass (IntPtr jclass)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [10]) (e, jclass);
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte>) f [32]) (e, obj, clazz) != 0;
		}

		// The class name, as java.lang.Class.getName() gives it.
		internal static string GetClassName (IntPtr jclass)
		{
			IntPtr class_class = GetObjectClass (jclass);
			IntPtr get_name = GetMethodID (class_class, "getName", "()Ljava/lang/String;");
			DeleteLocalRef (class_class);
			return GetString (CallObjectMethod (jclass, get_name), JniHandleOwnership.TransferLocalRef);
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			IntPtr jclass = GetObjectClass (jobject);
			try {
				return GetClassName (jclass);
			} finally {
				DeleteLocalRef (jclass);
			}
		}

		public static IntPtr NewString (string text)
		{
			if (text == null)
				return IntPtr.Zero;
			var f = Table (out IntPtr e);
			IntPtr s;
			fixed (char* chars = text)
				s = ((delegate* unmanaged<IntPtr, char*, int, IntPtr>) f [163]) (e, chars, text.Length);
			Check ();
			return s;
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return null;
			var f = Table (out IntPtr e);
			int length = ((delegate* unmanaged<IntPtr, IntPtr, int>) f [164]) (e, value);
			char* chars = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, char*>) f [165]) (e, value, IntPtr.Zero);
			string s = new string (chars, 0, length);
			((delegate* unmanaged<IntPtr, IntPtr, char*, void>) f [166]) (e, value, chars);
			Release (value, transfer);
			return s;
		}

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr>) f [95]) (e, jobject, jfieldID);
		}

		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte>) f [96]) (e, jobject, jfieldID) != 0;
		}

		public static long GetLongField (IntPtr jobject, IntPtr jfieldID)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, long>) f [101]) (e, jobject, jfieldID);
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val)
		{
			var f = Table (out IntPtr e);
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, void>) f [104]) (e, jobject, jfieldID, val);
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val)
		{
			var f = Table (out IntPtr e);
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte, void>) f [105]) (e, jobject, jfieldID, val ? (byte) 1 : (byte) 0);
		}

		public static void SetField (IntPtr jobject, IntPtr jfieldID, long val)
		{
			var f = Table (out IntPtr e);
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, long, void>) f [110]) (e, jobject, jfieldID, val);
		}

		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr>) f [145]) (e, jclass, jfieldID);
		}

		// The ...A variants of the JNI calls; each one may throw.
		static IntPtr CallA (int index, IntPtr target, IntPtr jmethod, JValue* parms)
		{
			var f = Table (out IntPtr e);
			IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) f [index]) (e, target, jmethod, parms);
			Check ();
			return r;
		}

		static bool CallBooleanA (int index, IntPtr target, IntPtr jmethod, JValue* parms)
		{
			var f = Table (out IntPtr e);
			byte r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, byte>) f [index]) (e, target, jmethod, parms);
			Check ();
			return r != 0;
		}

		static void CallNonvirtualA (int index, IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			var f = Table (out IntPtr e);
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, void>) f [index]) (e, jobject, jclass, jmethod, parms);
			Check ();
		}

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => CallA (36, jobject, jmethod, parms);

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			fixed (JValue* p = parms)
				return CallA (36, jobject, jmethod, p);
		}

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			fixed (JValue* p = parms)
				return CallBooleanA (39, jobject, jmethod, p);
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => CallA (63, jobject, jmethod, parms);

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			fixed (JValue* p = parms)
				CallA (63, jobject, jmethod, p);
		}

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			var f = Table (out IntPtr e);
			IntPtr r;
			fixed (JValue* p = parms)
				r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) f [66]) (e, jobject, jclass, jmethod, p);
			Check ();
			return r;
		}

		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			var f = Table (out IntPtr e);
			byte r;
			fixed (JValue* p = parms)
				r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, byte>) f [69]) (e, jobject, jclass, jmethod, p);
			Check ();
			return r != 0;
		}

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			fixed (JValue* p = parms)
				return CallA (116, jclass, jmethod, p);
		}

		public static int GetArrayLength (IntPtr array_ptr)
		{
			var f = Table (out IntPtr e);
			return ((delegate* unmanaged<IntPtr, IntPtr, int>) f [171]) (e, array_ptr);
		}

		public static IntPtr GetObjectArrayElement (IntPtr array_ptr, int index)
		{
			var f = Table (out IntPtr e);
			IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, int, IntPtr>) f [173]) (e, array_ptr, index);
			Check ();
			return r;
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (array_ptr == IntPtr.Zero)
				return null;
			// Every element is read as an object and wrapped by GetObject, so only arrays of Java
			// objects convert here. Xamarin.Android's GetArray also copies arrays of primitives
			// such as int[].
			var array = Array.CreateInstance (element_type, GetArrayLength (array_ptr));
			for (int i = 0; i < array.Length; i++)
				array.SetValue (Java.Lang.Object.GetObject (GetObjectArrayElement (array_ptr, i), JniHandleOwnership.TransferLocalRef, element_type), i);
			Release (array_ptr, transfer);
			return array;
		}

		static IntPtr runtime_exception_class;

		internal static void ThrowRuntimeException (string message)
		{
			var f = Table (out IntPtr e);
			IntPtr m = Marshal.StringToCoTaskMemUTF8 (message);
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, int>) f [14]) (e, FindClass ("java/lang/RuntimeException", ref runtime_exception_class), m);
			Marshal.FreeCoTaskMem (m);
		}

		internal static void RegisterNatives (IntPtr jclass, string name, string signature, IntPtr function)
		{
			var f = Table (out IntPtr e);
			var method = stackalloc IntPtr [3] { Marshal.StringToCoTaskMemUTF8 (name), Marshal.StringToCoTaskMemUTF8 (signature), function };
			int rc = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr*, int, int>) f [215]) (e, jclass, method, 1);
			Marshal.FreeCoTaskMem (method [0]);
			Marshal.FreeCoTaskMem (method [1]);
			Check ();
			if (rc != 0)
				throw new InvalidOperationException ("RegisterNatives failed for " + name);
		}

		// The class that a managed type's instances are created from: a bound type's by its
		// [Register] name, any other type's generated from it at its first construction.
		static IntPtr ClassOf (Type type)
		{
			lock (type_classes) {
				if (!type_classes.TryGetValue (type, out IntPtr jclass)) {
					var register = type.GetCustomAttribute<RegisterAttribute> (false);
					jclass = register != null ? FindClass (register.Name) : CallableWrappers.Generate (type);
					type_classes.Add (type, jclass);
				}
				return jclass;
			}
		}

		static IntPtr AllocObject (IntPtr jclass)
		{
			var f = Table (out IntPtr e);
			IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) f [27]) (e, jclass);
			Check ();
			return r;
		}

		// StartCreateInstance allocates the Java object; FinishCreateInstance runs its constructor
		// once the managed peer holds it.
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => AllocObject (jclass);
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => AllocObject (jclass);
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) => AllocObject (ClassOf (type));
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters) => AllocObject (ClassOf (type));

		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue[] constructorParameters)
		{
			IntPtr jclass = FindClass (jniClassName);
			try {
				return AllocObject (jclass);
			} finally {
				DeleteGlobalRef (jclass);
			}
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			CallNonvirtualA (93, instance, jclass, constructorId, constructorParameters);
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				CallNonvirtualA (93, instance, jclass, constructorId, p);
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
			IntPtr jclass = GetObjectClass (instance);
			try {
				CallNonvirtualA (93, instance, jclass, GetMethodID (jclass, "<init>", jniCtorSignature), constructorParameters);
			} finally {
				DeleteLocalRef (jclass);
			}
		}

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
			fixed (JValue* p = constructorParameters)
				FinishCreateInstance (instance, jniCtorSignature, p);
		}
	}
}
