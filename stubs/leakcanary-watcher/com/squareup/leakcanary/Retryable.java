// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

/** A check that a WatchExecutor runs, again while it answers RETRY. */
public interface Retryable {
	enum Result {
		DONE, RETRY
	}

	Result run ();
}
