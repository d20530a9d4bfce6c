// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

/** Runs a garbage collection before a reference that is still there is taken for a leak. */
public interface GcTrigger {
	GcTrigger DEFAULT = new GcTrigger () {
		@Override public void runGc () {
			Runtime.getRuntime ().gc ();
			// Wait a moment so that the JVM can enqueue the weak references it has just cleared.
			try {
				Thread.sleep (100);
			} catch (InterruptedException e) {
				Thread.currentThread ().interrupt ();
			}
			System.runFinalization ();
		}
	};

	void runGc ();
}
