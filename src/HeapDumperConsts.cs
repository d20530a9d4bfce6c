/*
 * The private constructor blocks instances; the type only re-exposes HeapDumper's constants under
 * an older name marked obsolete.
 */
using System;
using Android.Runtime;
namespace Square.LeakCanary {
	[Register ("com/squareup/leakcanary/HeapDumper", DoNotGenerateAcw=true)]
	[Obsolete ("Use the 'HeapDumper' type. This type will be removed in a future release.")]
	public abstract class HeapDumperConsts : HeapDumper {

		private HeapDumperConsts () : base ()
		{
		}

	}
}
