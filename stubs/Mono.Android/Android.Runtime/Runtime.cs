// Stand-in for the Xamarin.Android runtime (Mono.Android.dll): the binding attributes and value types,
// the Java-to-managed type map, and java.util.Map snapshots.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Android.Runtime {
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Constructor)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	[StructLayout (LayoutKind.Explicit, Size = 8)]
	public struct JValue {
		[FieldOffset (0)] byte z;
		[FieldOffset (0)] long j;
		[FieldOffset (0)] IntPtr l;

		public JValue (bool value) : this () => z = value ? (byte) 1 : (byte) 0;
		public JValue (long value) : this () => j = value;
		public JValue (IntPtr value) : this () => l = value;
		public JValue (IJavaObject value) : this () => l = value == null ? IntPtr.Zero : value.Handle;
	}

	public static class JNINativeWrapper {
		/// <summary>
		/// This stub returns the delegate unchanged. Xamarin.Android instead wraps it so that an
		/// exception thrown by the managed callback is caught and passed on to Java, rather than
		/// crossing the JNI boundary.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	// A snapshot of a java.util.Map: values are strings, bound objects or nested maps.
	public static class JavaDictionary<K, V> {
		/// <summary>
		/// This stub copies every entry into a new Dictionary and then releases the handle, so
		/// later changes to the Java map are not seen. Xamarin.Android instead returns a
		/// JavaDictionary that stays backed by the live java.util.Map.
		/// </summary>
		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			IntPtr set = JNIEnv.CallObjectMethod (handle, Method ("java/util/Map", "entrySet", "()Ljava/util/Set;"));
			IntPtr entries = JNIEnv.CallObjectMethod (set, Method ("java/util/Set", "toArray", "()[Ljava/lang/Object;"));
			IntPtr get_key = Method ("java/util/Map$Entry", "getKey", "()Ljava/lang/Object;");
			IntPtr get_value = Method ("java/util/Map$Entry", "getValue", "()Ljava/lang/Object;");
			var result = new Dictionary<K, V> ();
			for (int i = 0; i < JNIEnv.GetArrayLength (entries); i++) {
				IntPtr entry = JNIEnv.GetObjectArrayElement (entries, i);
				result.Add ((K) Convert (JNIEnv.CallObjectMethod (entry, get_key), typeof (K)), (V) Convert (JNIEnv.CallObjectMethod (entry, get_value), typeof (V)));
				JNIEnv.DeleteLocalRef (entry);
			}
			JNIEnv.DeleteLocalRef (entries);
			JNIEnv.DeleteLocalRef (set);
			JNIEnv.Release (handle, transfer);
			return result;
		}

		static IntPtr Method (string classname, string name, string signature)
		{
			IntPtr jclass = JNIEnv.FindClass (classname);
			try {
				return JNIEnv.GetMethodID (jclass, name, signature);
			} finally {
				JNIEnv.DeleteGlobalRef (jclass);
			}
		}

		static object Convert (IntPtr value, Type type)
		{
			if (type == typeof (string))
				return JNIEnv.GetString (value, JniHandleOwnership.TransferLocalRef);
			if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (IDictionary<,>))
				return typeof (JavaDictionary<,>).MakeGenericType (type.GetGenericArguments ()).GetMethod ("FromJniHandle").Invoke (null, new object [] { value, JniHandleOwnership.TransferLocalRef });
			return Java.Lang.Object.GetObject (value, JniHandleOwnership.TransferLocalRef, type);
		}
	}
}

namespace Java.Interop {
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
	public sealed class JavaTypeParametersAttribute : Attribute {
		public JavaTypeParametersAttribute (string [] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string [] TypeParameters { get; }
	}

	// Maps Java class names to managed types through the lookups that each assembly's
	// Java.Interop.__TypeRegistrations.RegisterPackages() registers for its packages.
	public static class TypeManager {
		static readonly Dictionary<string, List<Converter<string, Type>>> packages = new Dictionary<string, List<Converter<string, Type>>> ();
		static readonly HashSet<Assembly> registered = new HashSet<Assembly> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			lock (TypeManager.packages) {
				for (int i = 0; i < packages.Length; i++) {
					if (!TypeManager.packages.TryGetValue (packages [i], out var list))
						TypeManager.packages.Add (packages [i], list = new List<Converter<string, Type>> ());
					list.Add (lookups [i]);
				}
			}
		}

		// "java/Name:Managed.Name" entries; a nested managed type is written with '/', and comes
		// back with '+' for Type.GetType.
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (string mapping in mappings)
				if (mapping.Length > javaType.Length && mapping [javaType.Length] == ':' && mapping.StartsWith (javaType, StringComparison.Ordinal))
					return mapping.Substring (javaType.Length + 1).Replace ('/', '+');
			return null;
		}

		static void RegisterLoadedAssemblies ()
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				lock (packages) {
					if (!registered.Add (assembly))
						continue;
				}
				assembly.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages", BindingFlags.Public | BindingFlags.Static)?.Invoke (null, null);
			}
		}

		// The managed type for a Java object: the first registered type assignable to target, from
		// the object's class up through its superclasses; else target's invoker for an interface,
		// else target itself.
		internal static Type GetJavaToManagedType (IntPtr handle, Type target)
		{
			RegisterLoadedAssemblies ();
			for (IntPtr jclass = JNIEnv.GetObjectClass (handle); jclass != IntPtr.Zero;) {
				string name = JNIEnv.GetClassName (jclass).Replace ('.', '/');
				IntPtr super = JNIEnv.GetSuperclass (jclass);
				JNIEnv.DeleteLocalRef (jclass);
				jclass = super;
				List<Converter<string, Type>> lookups;
				lock (packages) {
					if (!packages.TryGetValue (name.Substring (0, Math.Max (0, name.LastIndexOf ('/'))), out lookups))
						continue;
					lookups = new List<Converter<string, Type>> (lookups);
				}
				foreach (var lookup in lookups) {
					Type type = lookup (name);
					if (type != null && target.IsAssignableFrom (type)) {
						JNIEnv.DeleteLocalRef (jclass);
						return type;
					}
				}
			}
			if (target.IsInterface)
				return target.Assembly.GetType (target.GetCustomAttribute<RegisterAttribute> (false).Connector.Replace ('/', '+'), true);
			return target;
		}
	}
}
