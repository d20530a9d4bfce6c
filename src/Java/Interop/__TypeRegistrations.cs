/*
 * Maps Java class names in one Java package to .NET types for the Android type manager.
 * RegisterPackages hands TypeManager the package prefix together with a lookup callback. On its
 * first call, that callback builds a table of "java/name:.NET.Name" pairs and then resolves every
 * requested class name through it.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		static string[] package_com_squareup_leakcanary_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new[]{ "com/squareup/leakcanary" },
					new Converter<string, Type>[]{ lookup_com_squareup_leakcanary_package }
					);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped Java name yields null here instead of reaching Type.GetType, so the type
			// manager gets no type for it.
			return type == null ? null : Type.GetType(type);
		}

		static Type lookup_com_squareup_leakcanary_package (string klass)
		{
			// The table is built only on the first lookup and the same array serves all later
			// lookups.
			if (package_com_squareup_leakcanary_mappings == null) {
				package_com_squareup_leakcanary_mappings = new string[] {
					"com/squareup/leakcanary/ExcludedRefs:Square.LeakCanary.ExcludedRefs",
					"com/squareup/leakcanary/ExcludedRefs$BuilderWithParams:Square.LeakCanary.ExcludedRefs/BuilderWithParams",
					"com/squareup/leakcanary/ExcludedRefs$ParamsBuilder:Square.LeakCanary.ExcludedRefs/ParamsBuilder",
					"com/squareup/leakcanary/Exclusion:Square.LeakCanary.Exclusion",
					"com/squareup/leakcanary/HeapDump:Square.LeakCanary.HeapDump",
					"com/squareup/leakcanary/RefWatcher:Square.LeakCanary.RefWatcher",
					"com/squareup/leakcanary/RefWatcherBuilder:Square.LeakCanary.RefWatcherBuilder",
					"com/squareup/leakcanary/Retryable$Result:Square.LeakCanary.RetryableResult",
				};
			}
			return Lookup (package_com_squareup_leakcanary_mappings, klass);
		}
	}
}
