// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

/** Runs a garbage collection before a reference that is still there is taken for a leak. */
public interface GcTrigger {
	GcTrigger DEFAULT = new GcTrigger () {
		@Override public void runGc () {
			Runtime.getRuntime ().gc ();
			// Cleared references reach their queue on the reference handler thread.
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
