// Stand-in for the Xamarin.Android runtime (Mono.Android.dll): the Java class of a managed type that
// extends a bound class or implements bound interfaces. It is written at the type's first construction,
// compiled and loaded by the Java helper, and its methods call the binding's n_* handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Android.Runtime {
	static unsafe class CallableWrappers {
		static IntPtr helper_class, boolean_class, boolean_value_of;
		// The handler of each method number, as its connector's Get...Handler() returns it.
		static readonly List<Delegate> handlers = new List<Delegate> ();

		internal static void RegisterNatives (IntPtr env)
		{
			helper_class = JNIEnv.FindClass ("mono/android/Runtime");
			JNIEnv.RegisterNatives (helper_class, "dispatch", "(Ljava/lang/Object;I[Ljava/lang/Object;)Ljava/lang/Object;",
					(IntPtr) (delegate* unmanaged<IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr>) &Dispatch);
		}

		/// <summary>
		/// All calls from generated classes enter through this one native method, carrying a method
		/// number and arguments boxed in an Object[]. Xamarin.Android's callable wrappers instead
		/// declare one native n_ method per member, registered for each type.
		/// </summary>
		[UnmanagedCallersOnly]
		static IntPtr Dispatch (IntPtr env, IntPtr klass, IntPtr self, int method, IntPtr args)
		{
			JNIEnv.Handle = env;
			try {
				Delegate handler;
				lock (handlers)
					handler = handlers [method];
				var values = new object [handler.Method.GetParameters ().Length];
				values [0] = env;
				values [1] = self;
				for (int i = 2; i < values.Length; i++)
					values [i] = JNIEnv.GetObjectArrayElement (args, i - 2);
				object result = handler.DynamicInvoke (values);
				if (result is bool b) {
					if (boolean_value_of == IntPtr.Zero)
						boolean_value_of = JNIEnv.GetStaticMethodID (JNIEnv.FindClass ("java/lang/Boolean", ref boolean_class), "valueOf", "(Z)Ljava/lang/Boolean;");
					return JNIEnv.CallStaticObjectMethod (boolean_class, boolean_value_of, new JValue (b));
				}
				return result is IntPtr p ? p : IntPtr.Zero;
			} catch (Exception e) {
				JNIEnv.ThrowRuntimeException ((e is TargetInvocationException t ? t.InnerException : e).ToString ());
				return IntPtr.Zero;
			}
		}

		static Delegate Resolve (MethodInfo member, string connector)
		{
			int colon = connector.IndexOf (':');
			Type declaring = colon < 0 ? member.DeclaringType : Type.GetType (connector.Substring (colon + 1).Replace ('/', '+'), true);
			string name = colon < 0 ? connector : connector.Substring (0, colon);
			return (Delegate) declaring.GetMethod (name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, null);
		}

		static RegisterAttribute Registration (MemberInfo member) => member.GetCustomAttribute<RegisterAttribute> (false);

		static string JavaName (string jniName) => jniName.Replace ('/', '.').Replace ('$', '.');

		static readonly Dictionary<char, string> primitives = new Dictionary<char, string> {
			['Z'] = "boolean", ['B'] = "byte", ['C'] = "char", ['S'] = "short", ['I'] = "int", ['J'] = "long", ['F'] = "float", ['D'] = "double", ['V'] = "void",
		};

		static string JavaType (string signature, ref int i)
		{
			char c = signature [i++];
			switch (c) {
			case '[':
				return JavaType (signature, ref i) + "[]";
			case 'L':
				int end = signature.IndexOf (';', i);
				string name = signature.Substring (i, end - i);
				i = end + 1;
				return JavaName (name);
			default:
				return primitives [c];
			}
		}

		// Every member of the bound interfaces, and each base virtual that the type overrides, that
		// has a connector.
		static IEnumerable<(MethodInfo member, RegisterAttribute register)> Members (Type type, Type bound)
		{
			var members = type.GetInterfaces ().Where (i => Registration (i) != null).SelectMany (i => i.GetMethods ())
				.Concat (type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where (m => m.DeclaringType.IsSubclassOf (bound)).Select (m => m.GetBaseDefinition ()));
			return members.Select (m => (m, Registration (m))).Where (m => !string.IsNullOrEmpty (m.Item2?.Connector))
				.GroupBy (m => m.Item2.Name + m.Item2.Signature).Select (g => g.First ());
		}

		/// <summary>
		/// This stub builds the Java class at run time, from Java source made out of the type's
		/// [Register] members and compiled by a Java helper. Xamarin.Android writes these callable
		/// wrappers at build time and packages them with the app.
		/// </summary>
		internal static IntPtr Generate (Type type)
		{
			Type bound = type.BaseType;
			while (Registration (bound) == null)
				bound = bound.BaseType;
			string name = Regex.Replace (type.FullName, "[^A-Za-z0-9_]", "_");
			var source = new StringBuilder ($"public class {name} extends {JavaName (Registration (bound).Name)}");
			var interfaces = type.GetInterfaces ().Select (Registration).Where (r => r != null).Select (r => JavaName (r.Name)).ToList ();
			if (interfaces.Count > 0)
				source.Append (" implements ").Append (string.Join (", ", interfaces));
			source.Append ($" {{\n\tpublic {name} () {{}}\n");
			foreach (var (member, register) in Members (type, bound)) {
				int number;
				lock (handlers) {
					number = handlers.Count;
					handlers.Add (Resolve (member, register.Connector));
				}
				int i = 1;
				var types = new List<string> ();
				while (register.Signature [i] != ')')
					types.Add (JavaType (register.Signature, ref i));
				i++;
				string returns = JavaType (register.Signature, ref i);
				string parameters = string.Join (", ", types.Select ((t, n) => $"{t} p{n}"));
				string call = $"mono.android.Runtime.dispatch (this, {number}, new Object[] {{ {string.Join (", ", types.Select ((t, n) => "p" + n))} }})";
				source.Append ($"\tpublic {returns} {register.Name} ({parameters}) {{\n\t\t")
					.Append (returns == "void" ? call : $"return ({returns}) {call}").Append (";\n\t}\n");
			}
			source.Append ("}\n");

			// helper_class is set when the JVM starts: start it here if nothing has used JNI yet.
			_ = JNIEnv.Handle;
			IntPtr define = JNIEnv.GetStaticMethodID (helper_class, "define", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/Class;");
			IntPtr native_name = JNIEnv.NewString (name), native_source = JNIEnv.NewString (source.ToString ());
			try {
				IntPtr local = JNIEnv.CallStaticObjectMethod (helper_class, define, new JValue (native_name), new JValue (native_source));
				IntPtr global = JNIEnv.NewGlobalRef (local);
				JNIEnv.DeleteLocalRef (local);
				return global;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_source);
			}
		}
	}
}
