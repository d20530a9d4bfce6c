/*
 * These tests drive a RefWatcher's retention check by plugging managed classes in as its Java
 * callbacks. A queueing executor holds each check so the test can run it after Watch returns. A
 * recorder collects every HeapDump the watcher reports. Dumper, debugger and GC-trigger classes
 * force each outcome. WatchAndCheck wires the executor and recorder into a builder, builds the
 * watcher, watches an object and runs the queued check. The test then inspects the returned
 * RetryableResult and the recorded dumps. xUnit makes a new instance of the class for each test,
 * so the queue and the dump list start empty every time.
 */
using System.Collections.Generic;
using System.Linq;
using Square.LeakCanary;
using Xunit;

namespace LeakCanary.Watcher.Tests {
	public class WatchTests {
		// Queues each check, to be run after Watch returns.
		class QueueExecutor : Java.Lang.Object, IWatchExecutor {
			public readonly List<IRetryable> Queued = new List<IRetryable> ();
			public void Execute (IRetryable retryable) => Queued.Add (retryable);
		}

		/// <summary>
		/// Each report the watcher makes lands here, so a test can count reports and inspect what
		/// they carried.
		/// </summary>
		class Recorder : Java.Lang.Object, HeapDump.IListener {
			public readonly List<HeapDump> Dumps = new List<HeapDump> ();
			public void Analyze (HeapDump heapDump) => Dumps.Add (heapDump);
		}

		/// <summary>
		/// The same File peer is returned on every call, so a test can compare it with Assert.Same.
		/// </summary>
		class FileDumper : Java.Lang.Object, IHeapDumper {
			public readonly Java.IO.File File = new Java.IO.File ("/tmp/watch-test.hprof");
			public Java.IO.File DumpHeap () => File;
		}

		class RetryLaterDumper : Java.Lang.Object, IHeapDumper {
			/// <summary>
			/// Returning the RetryLater sentinel makes the check answer Retry instead of reporting.
			/// </summary>
			public Java.IO.File DumpHeap () => HeapDumper.RetryLater;
		}

		class FailingDumper : Java.Lang.Object, IHeapDumper {
			/// <summary>
			/// This managed exception is thrown from inside a Java callback and is expected back as
			/// Java.Lang.Throwable.
			/// </summary>
			public Java.IO.File DumpHeap () => throw new System.IO.IOException ("disk full");
		}

		class AttachedDebugger : Java.Lang.Object, IDebuggerControl {
			public bool IsDebuggerAttached => true;
		}

		class CountingGcTrigger : Java.Lang.Object, IGcTrigger {
			public int Runs;
			public void RunGc () => Runs++;
		}

		class DefaultDumperBuilder : RefWatcherBuilder {
			public readonly FileDumper Dumper = new FileDumper ();
			/// <summary>
			/// Build falls back to this dumper when no HeapDumper was set on the builder.
			/// </summary>
			protected override IHeapDumper DefaultHeapDumper () => Dumper;
		}

		class DisabledBuilder : RefWatcherBuilder {
			/// <summary>
			/// With this set to true, Build returns RefWatcher.Disabled.
			/// </summary>
			protected override bool IsDisabled => true;
		}

		readonly QueueExecutor executor = new QueueExecutor ();
		readonly Recorder listener = new Recorder ();

		// Watches the object with a watcher from the builder, then runs its check.
		RetryableResult WatchAndCheck (RefWatcherBuilder builder, Java.Lang.Object watched, bool dispose = false)
		{
			// Every builder gets the shared executor and listener, so every check is queued here
			// and every report is recorded.
			builder.WatchExecutor (executor);
			builder.HeapDumpListener (listener);
			builder.Build ().Watch (watched, "watched");
			// Disposing deletes the peer's global reference. Without it, that reference keeps the
			// Java object reachable and it can never be collected.
			if (dispose)
				watched.Dispose ();
			// Last() picks the check queued by this Watch. Checks from earlier calls in the same
			// test remain in the list.
			return executor.Queued.Last ().Run ();
		}

		[Fact]
		public void KeptObjectIsReportedWithItsHeapDump ()
		{
			var dumper = new FileDumper ();
			ExcludedRefs refs = new ExcludedRefs.BuilderWithParams ().Clazz ("com.example.Leaky").Build ();
			var builder = new RefWatcherBuilder ();
			builder.HeapDumper (dumper);
			builder.ExcludedRefs (refs);
			// The object is never disposed, so its peer keeps it reachable and the check reports
			// it, then answers Done.
			Assert.Same (RetryableResult.Done, WatchAndCheck (builder, new Java.Lang.Object ()));
			HeapDump dump = listener.Dumps.Single ();
			Assert.IsType<HeapDump> (dump);
			Assert.Equal ("watched", dump.ReferenceName);
			Assert.NotEmpty (dump.ReferenceKey);
			Assert.Same (dumper.File, dump.HeapDumpFile);
			Assert.Same (refs, dump.ExcludedRefs);
			Assert.True (dump.WatchDurationMs >= 0 && dump.GcDurationMs >= 0 && dump.HeapDumpDurationMs >= 0);

			// A builder given no ExcludedRefs still reports an ExcludedRefs, and all four of its
			// maps are empty.
			var unset = new RefWatcherBuilder ();
			unset.HeapDumper (dumper);
			WatchAndCheck (unset, new Java.Lang.Object ());
			ExcludedRefs empty = listener.Dumps.Last ().ExcludedRefs;
			Assert.Empty (empty.ClassNames.Concat (empty.ThreadNames));
			Assert.Empty (empty.FieldNameByClassName.Concat (empty.StaticFieldNameByClassName));
		}

		[Fact]
		public void DisposedObjectIsCollectedAndNotReported ()
		{
			var builder = new RefWatcherBuilder ();
			builder.HeapDumper (new FileDumper ());
			// The default GC trigger is used so that the disposed object can actually be collected
			// before the check looks for it.
			builder.GcTrigger (GcTrigger.Default);
			Assert.Same (RetryableResult.Done, WatchAndCheck (builder, new Java.Lang.Object (), dispose: true));
			Assert.Empty (listener.Dumps);
		}

		[Fact]
		public void CheckIsRetriedWhileDebuggerIsAttachedOrDumperAsksLater ()
		{
			var attached = new RefWatcherBuilder ();
			attached.DebuggerControl (new AttachedDebugger ());
			attached.HeapDumper (new FileDumper ());
			// While the debugger reports itself attached, the check answers Retry instead of
			// dumping.
			Assert.Same (RetryableResult.Retry, WatchAndCheck (attached, new Java.Lang.Object ()));

			var gc = new CountingGcTrigger ();
			var later = new RefWatcherBuilder ();
			later.HeapDumper (new RetryLaterDumper ());
			later.GcTrigger (gc);
			Assert.Same (RetryableResult.Retry, WatchAndCheck (later, new Java.Lang.Object ()));
			// A second run also answers Retry. Across the two runs the GC trigger counts two
			// calls, and nothing is reported.
			Assert.Same (RetryableResult.Retry, executor.Queued.Last ().Run ());
			Assert.Equal (2, gc.Runs);
			Assert.Empty (listener.Dumps);
		}

		[Fact]
		public void ManagedExceptionInACallbackFailsTheCheckAsAJavaException ()
		{
			var builder = new RefWatcherBuilder ();
			builder.HeapDumper (new FailingDumper ());
			// WatchAndCheck throws because the IOException from the dumper comes back out of the
			// Java call as Throwable, carrying its message.
			var e = Assert.Throws<Java.Lang.Throwable> (() => WatchAndCheck (builder, new Java.Lang.Object ()));
			Assert.Contains ("disk full", e.Message);
			Assert.Empty (listener.Dumps);
		}

		[Fact]
		public void BuilderSubclassDefaultsAreUsedByBuild ()
		{
			var builder = new DefaultDumperBuilder ();
			Assert.Same (RetryableResult.Done, WatchAndCheck (builder, new Java.Lang.Object ()));
			// No dumper was set on this builder, so the report carries the file from the
			// subclass's DefaultHeapDumper.
			Assert.Same (builder.Dumper.File, listener.Dumps.Single ().HeapDumpFile);
			Assert.Same (RefWatcher.Disabled, new DisabledBuilder ().Build ());
		}
	}
}
