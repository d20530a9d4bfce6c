// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

/** Tells whether a debugger is attached; while one is, a check is retried later. */
public interface DebuggerControl {
	DebuggerControl NONE = new DebuggerControl () {
		@Override public boolean isDebuggerAttached () {
			return false;
		}
	};

	boolean isDebuggerAttached ();
}
