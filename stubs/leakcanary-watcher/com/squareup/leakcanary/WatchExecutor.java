// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

/** Runs the checks of watched references, when and where it chooses. */
public interface WatchExecutor {
	WatchExecutor NONE = new WatchExecutor () {
		@Override public void execute (Retryable retryable) {
		}
	};

	void execute (Retryable retryable);
}
