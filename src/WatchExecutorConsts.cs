/*
 * Older name for WatchExecutor, marked obsolete; the private constructor allows no instances,
 * leaving only the inherited None.
 */
using System;
using Android.Runtime;
namespace Square.LeakCanary {
	[Register ("com/squareup/leakcanary/WatchExecutor", DoNotGenerateAcw=true)]
	[Obsolete ("Use the 'WatchExecutor' type. This type will be removed in a future release.")]
	public abstract class WatchExecutorConsts : WatchExecutor {

		private WatchExecutorConsts () : base ()
		{
		}

	}
}
