// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

import java.io.File;

/** Dumps the heap to a file, or answers RETRY_LATER when it cannot now. */
public interface HeapDumper {
	File RETRY_LATER = new File ("retry-later");

	HeapDumper NONE = new HeapDumper () {
		@Override public File dumpHeap () {
			return RETRY_LATER;
		}
	};

	File dumpHeap ();
}
