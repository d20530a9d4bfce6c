// Watches one object that it keeps ("leaked") and one that it disposes ("released"), runs the checks
// after Watch returns, and prints what was reported: the leaked one only.
using System;
using System.Collections.Generic;
using System.IO;
using Square.LeakCanary;

var executor = new QueueingExecutor ();
var builder = new RefWatcherBuilder ();
builder.WatchExecutor (executor);
builder.HeapDumper (new TempFileDumper ());
builder.HeapDumpListener (new PrintingListener ());
builder.ExcludedRefs (new ExcludedRefs.BuilderWithParams ().Thread ("FinalizerWatchdogDaemon").Reason ("a daemon of the runtime").Build ());
RefWatcher watcher = builder.Build ();

var leaked = new Java.Lang.Object ();
var released = new Java.Lang.Object ();
watcher.Watch (leaked, "leaked");
watcher.Watch (released, "released");
released.Dispose ();
executor.RunChecks ();

// Keeps each check to run it later, as a real executor does after Watch has returned.
class QueueingExecutor : Java.Lang.Object, IWatchExecutor {
	readonly Queue<IRetryable> checks = new Queue<IRetryable> ();

	public void Execute (IRetryable retryable) => checks.Enqueue (retryable);

	// Runs each check, again while it answers Retry, three times at most.
	public void RunChecks ()
	{
		while (checks.Count > 0) {
			using IRetryable check = checks.Dequeue ();
			for (int attempt = 0; attempt < 3 && check.Run () == RetryableResult.Retry; attempt++) {
			}
		}
	}
}

class TempFileDumper : Java.Lang.Object, IHeapDumper {
	public Java.IO.File DumpHeap ()
	{
		string path = Path.Combine (Path.GetTempPath (), "leakcanary-example.hprof");
		File.WriteAllText (path, "heap dump of the example\n");
		return new Java.IO.File (path);
	}
}

class PrintingListener : Java.Lang.Object, HeapDump.IListener {
	public void Analyze (HeapDump heapDump)
	{
		Console.WriteLine ($"leak: {heapDump.ReferenceName} (key {heapDump.ReferenceKey}), heap dump {heapDump.HeapDumpFile.Path}, "
			+ $"{heapDump.ExcludedRefs.ThreadNames.Count} excluded thread");
	}
}
