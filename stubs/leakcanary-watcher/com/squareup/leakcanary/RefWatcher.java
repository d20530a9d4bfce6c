// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

import java.io.File;
import java.lang.ref.Reference;
import java.lang.ref.ReferenceQueue;
import java.lang.ref.WeakReference;
import java.util.Set;
import java.util.UUID;
import java.util.concurrent.CopyOnWriteArraySet;

import static java.util.concurrent.TimeUnit.NANOSECONDS;

/** Watches references that should become weakly reachable, and reports each one that does not. */
public final class RefWatcher {
	public static final RefWatcher DISABLED = new RefWatcher (null, null, null, null, null, null);

	private final WatchExecutor watchExecutor;
	private final DebuggerControl debuggerControl;
	private final GcTrigger gcTrigger;
	private final HeapDumper heapDumper;
	private final HeapDump.Listener heapDumpListener;
	private final ExcludedRefs excludedRefs;
	private final Set<String> pendingKeys = new CopyOnWriteArraySet<> ();
	private final ReferenceQueue<Object> queue = new ReferenceQueue<> ();

	RefWatcher (WatchExecutor watchExecutor, DebuggerControl debuggerControl, GcTrigger gcTrigger,
			HeapDumper heapDumper, HeapDump.Listener heapDumpListener, ExcludedRefs excludedRefs)
	{
		this.watchExecutor = watchExecutor;
		this.debuggerControl = debuggerControl;
		this.gcTrigger = gcTrigger;
		this.heapDumper = heapDumper;
		this.heapDumpListener = heapDumpListener;
		this.excludedRefs = excludedRefs;
	}

	public void watch (Object watchedReference)
	{
		watch (watchedReference, "");
	}

	public void watch (Object watchedReference, String referenceName)
	{
		if (this == DISABLED)
			return;
		if (watchedReference == null)
			throw new NullPointerException ("watchedReference");
		if (referenceName == null)
			throw new NullPointerException ("referenceName");
		long watchedAt = System.nanoTime ();
		String key = UUID.randomUUID ().toString ();
		pendingKeys.add (key);
		TrackedReference reference = new TrackedReference (watchedReference, key, referenceName, queue);
		watchExecutor.execute (() -> checkReleased (reference, watchedAt));
	}

	Retryable.Result checkReleased (TrackedReference reference, long watchedAt)
	{
		long checkedAt = System.nanoTime ();
		long watchDurationMs = NANOSECONDS.toMillis (checkedAt - watchedAt);
		dropQueuedKeys ();
		if (debuggerControl.isDebuggerAttached ())
			return Retryable.Result.RETRY;
		if (!pendingKeys.contains (reference.key))
			return Retryable.Result.DONE;
		gcTrigger.runGc ();
		dropQueuedKeys ();
		if (pendingKeys.contains (reference.key)) {
			long dumpStartedAt = System.nanoTime ();
			long gcDurationMs = NANOSECONDS.toMillis (dumpStartedAt - checkedAt);
			File heapDumpFile = heapDumper.dumpHeap ();
			if (heapDumpFile == HeapDumper.RETRY_LATER)
				return Retryable.Result.RETRY;
			long heapDumpDurationMs = NANOSECONDS.toMillis (System.nanoTime () - dumpStartedAt);
			heapDumpListener.analyze (new HeapDump (heapDumpFile, reference.key, reference.name, excludedRefs,
					watchDurationMs, gcDurationMs, heapDumpDurationMs));
		}
		return Retryable.Result.DONE;
	}

	private void dropQueuedKeys ()
	{
		Reference<?> ref;
		while ((ref = queue.poll ()) != null)
			pendingKeys.remove (((TrackedReference) ref).key);
	}

	static final class TrackedReference extends WeakReference<Object> {
		final String key;
		final String name;

		TrackedReference (Object referent, String key, String name, ReferenceQueue<Object> queue)
		{
			super (referent, queue);
			this.key = key;
			this.name = name;
		}
	}
}
