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
	private final Set<String> retainedKeys = new CopyOnWriteArraySet<> ();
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
		long watchStartNanoTime = System.nanoTime ();
		String key = UUID.randomUUID ().toString ();
		retainedKeys.add (key);
		KeyedWeakReference reference = new KeyedWeakReference (watchedReference, key, referenceName, queue);
		watchExecutor.execute (() -> ensureGone (reference, watchStartNanoTime));
	}

	Retryable.Result ensureGone (KeyedWeakReference reference, long watchStartNanoTime)
	{
		long gcStartNanoTime = System.nanoTime ();
		long watchDurationMs = NANOSECONDS.toMillis (gcStartNanoTime - watchStartNanoTime);
		removeWeaklyReachableReferences ();
		if (debuggerControl.isDebuggerAttached ())
			return Retryable.Result.RETRY;
		if (!retainedKeys.contains (reference.key))
			return Retryable.Result.DONE;
		gcTrigger.runGc ();
		removeWeaklyReachableReferences ();
		if (retainedKeys.contains (reference.key)) {
			long startDumpHeap = System.nanoTime ();
			long gcDurationMs = NANOSECONDS.toMillis (startDumpHeap - gcStartNanoTime);
			File heapDumpFile = heapDumper.dumpHeap ();
			if (heapDumpFile == HeapDumper.RETRY_LATER)
				return Retryable.Result.RETRY;
			long heapDumpDurationMs = NANOSECONDS.toMillis (System.nanoTime () - startDumpHeap);
			heapDumpListener.analyze (new HeapDump (heapDumpFile, reference.key, reference.name, excludedRefs,
					watchDurationMs, gcDurationMs, heapDumpDurationMs));
		}
		return Retryable.Result.DONE;
	}

	private void removeWeaklyReachableReferences ()
	{
		Reference<?> ref;
		while ((ref = queue.poll ()) != null)
			retainedKeys.remove (((KeyedWeakReference) ref).key);
	}

	static final class KeyedWeakReference extends WeakReference<Object> {
		final String key;
		final String name;

		KeyedWeakReference (Object referent, String key, String name, ReferenceQueue<Object> queue)
		{
			super (referent, queue);
			this.key = key;
			this.name = name;
		}
	}
}
