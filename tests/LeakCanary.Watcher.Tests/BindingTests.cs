/*
 * These tests check that the LeakCanary binding carries Java values into managed code intact.
 * Reading the same Java object twice gives the same peer, and builder methods hand back their own
 * builder. A Java exception reaches C# as Java.Lang.Throwable. Nested java.util.Map values read
 * back as dictionaries, HeapDump fields round-trip through their properties, and enum constants
 * match what ValueOf and Values return.
 */
using Square.LeakCanary;
using Xunit;

namespace LeakCanary.Watcher.Tests {
	public class BindingTests {
		[Fact]
		public void DisabledWatcherIsOnePeerAndIgnoresWatch ()
		{
			RefWatcher disabled = RefWatcher.Disabled;
			// Both reads give one managed instance, because GetObject returns the peer already
			// registered for that Java object instead of creating a new one.
			Assert.Same (disabled, RefWatcher.Disabled);
			// The disabled watcher accepts a null reference without throwing, unlike the built
			// watcher in the next test.
			disabled.Watch (null, "ignored");
		}

		[Fact]
		public void BuiltWatcherRejectsANullReference ()
		{
			var builder = new RefWatcherBuilder ();
			// The Java method returns the builder itself, which maps back to this same peer.
			Assert.Same (builder, builder.DebuggerControl (DebuggerControl.None));
			RefWatcher watcher = builder.Build ();
			Assert.NotSame (RefWatcher.Disabled, watcher);
			// The null check runs in Java and surfaces here as Java.Lang.Throwable. Its message is
			// the exception's toString(), so it names the parameter.
			var e = Assert.Throws<Java.Lang.Throwable> (() => watcher.Watch (null));
			Assert.Contains ("watchedReference", e.Message);
		}

		[Fact]
		public void ReadyMadePartsAnswerThroughTheirInvokers ()
		{
			// HeapDumper.None and DebuggerControl.None are typed as interfaces. Calls on them go
			// through the invoker type that TypeManager picks from the interface's Register
			// connector.
			Assert.Same (HeapDumper.RetryLater, HeapDumper.None.DumpHeap ());
			Assert.False (DebuggerControl.None.IsDebuggerAttached);
		}

		[Fact]
		public void ExcludedRefsReadBackEachKindOfEntry ()
		{
			ExcludedRefs refs = new ExcludedRefs.BuilderWithParams ()
				.InstanceField ("com.example.Holder", "view").Named ("holder view").Reason ("kept by the framework").AlwaysExclude ()
				.StaticField ("com.example.Cache", "INSTANCE")
				.Thread ("FinalizerWatchdogDaemon")
				.Clazz ("com.example.Leaky")
				.Build ();
			// FieldNameByClassName is a map of maps: class name, then field name, then Exclusion.
			// The inner map is read because Convert sees an IDictionary value type and recurses
			// into FromJniHandle.
			Exclusion field = refs.FieldNameByClassName ["com.example.Holder"] ["view"];
			Assert.Equal (("holder view", "kept by the framework", true), (field.Name, field.Reason, field.AlwaysExclude));
			Assert.NotEmpty (field.Matching);
			foreach (Exclusion other in new [] { refs.StaticFieldNameByClassName ["com.example.Cache"] ["INSTANCE"],
					refs.ThreadNames ["FinalizerWatchdogDaemon"], refs.ClassNames ["com.example.Leaky"] }) {
				// Only the instance field was given Named, Reason and AlwaysExclude. The other
				// three entries keep the defaults null, null and false.
				Assert.Equal ((null, null, false), (other.Name, other.Reason, other.AlwaysExclude));
				Assert.NotEmpty (other.Matching);
			}
		}

		[Fact]
		public void HeapDumpRecordReadsBackItsFields ()
		{
			var file = new Java.IO.File ("/tmp/leak.hprof");
			ExcludedRefs refs = new ExcludedRefs.BuilderWithParams ().Build ();
			var dump = new HeapDump (file, "key", "name", refs, 1, 2, 3);
			// The file and refs come back as the very peers passed to the constructor, not copies.
			Assert.Same (file, dump.HeapDumpFile);
			Assert.Same (refs, dump.ExcludedRefs);
			Assert.Equal (("key", "name", 1L, 2L, 3L), (dump.ReferenceKey, dump.ReferenceName, dump.WatchDurationMs, dump.GcDurationMs, dump.HeapDumpDurationMs));
			// The setters write to the Java object, and the reads that follow fetch the values
			// back from it.
			dump.ReferenceName = "renamed";
			dump.GcDurationMs = 20;
			Assert.Equal (("renamed", 20L), (dump.ReferenceName, dump.GcDurationMs));
		}

		[Fact]
		public void RetryAnswersAreTheJavaEnumConstants ()
		{
			// ValueOf and Values return the same peers as the static constants, with Done before
			// Retry.
			Assert.Same (RetryableResult.Retry, RetryableResult.ValueOf ("RETRY"));
			Assert.Equal (new [] { RetryableResult.Done, RetryableResult.Retry }, RetryableResult.Values ());
		}
	}
}
