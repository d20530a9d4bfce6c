// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

/** Builds a RefWatcher; each part left unset comes from its defaultX() method, which a subclass may override. */
public class RefWatcherBuilder<T extends RefWatcherBuilder<T>> {
	private ExcludedRefs excludedRefs;
	private HeapDump.Listener heapDumpListener;
	private DebuggerControl debuggerControl;
	private HeapDumper heapDumper;
	private WatchExecutor watchExecutor;
	private GcTrigger gcTrigger;

	public RefWatcherBuilder ()
	{
	}

	public final T heapDumpListener (HeapDump.Listener heapDumpListener)
	{
		this.heapDumpListener = heapDumpListener;
		return self ();
	}

	public final T excludedRefs (ExcludedRefs excludedRefs)
	{
		this.excludedRefs = excludedRefs;
		return self ();
	}

	public final T heapDumper (HeapDumper heapDumper)
	{
		this.heapDumper = heapDumper;
		return self ();
	}

	public final T debuggerControl (DebuggerControl debuggerControl)
	{
		this.debuggerControl = debuggerControl;
		return self ();
	}

	public final T watchExecutor (WatchExecutor watchExecutor)
	{
		this.watchExecutor = watchExecutor;
		return self ();
	}

	public final T gcTrigger (GcTrigger gcTrigger)
	{
		this.gcTrigger = gcTrigger;
		return self ();
	}

	public final RefWatcher build ()
	{
		if (isDisabled ())
			return RefWatcher.DISABLED;
		return new RefWatcher (
				watchExecutor != null ? watchExecutor : defaultWatchExecutor (),
				debuggerControl != null ? debuggerControl : defaultDebuggerControl (),
				gcTrigger != null ? gcTrigger : defaultGcTrigger (),
				heapDumper != null ? heapDumper : defaultHeapDumper (),
				heapDumpListener != null ? heapDumpListener : defaultHeapDumpListener (),
				excludedRefs != null ? excludedRefs : defaultExcludedRefs ());
	}

	protected boolean isDisabled ()
	{
		return false;
	}

	protected HeapDumper defaultHeapDumper ()
	{
		return HeapDumper.NONE;
	}

	protected DebuggerControl defaultDebuggerControl ()
	{
		return DebuggerControl.NONE;
	}

	protected ExcludedRefs defaultExcludedRefs ()
	{
		return new ExcludedRefs.BuilderWithParams ().build ();
	}

	protected GcTrigger defaultGcTrigger ()
	{
		return GcTrigger.DEFAULT;
	}

	protected WatchExecutor defaultWatchExecutor ()
	{
		return WatchExecutor.NONE;
	}

	protected HeapDump.Listener defaultHeapDumpListener ()
	{
		return HeapDump.Listener.NONE;
	}

	@SuppressWarnings ("unchecked")
	protected final T self ()
	{
		return (T) this;
	}
}
