// Stand-in for the bound Java library com.squareup.leakcanary, written from the binding's JNI names.
package com.squareup.leakcanary;

import java.io.File;
import java.io.Serializable;

/** The record of one leaked reference: where its heap dump is and how long each step took. */
public final class HeapDump implements Serializable {
	public interface Listener {
		Listener NONE = new Listener () {
			@Override public void analyze (HeapDump heapDump) {
			}
		};

		void analyze (HeapDump heapDump);
	}

	public File heapDumpFile;
	public String referenceKey;
	public String referenceName;
	public ExcludedRefs excludedRefs;
	public long watchDurationMs;
	public long gcDurationMs;
	public long heapDumpDurationMs;

	public HeapDump (File heapDumpFile, String referenceKey, String referenceName, ExcludedRefs excludedRefs,
			long watchDurationMs, long gcDurationMs, long heapDumpDurationMs)
	{
		this.heapDumpFile = heapDumpFile;
		this.referenceKey = referenceKey;
		this.referenceName = referenceName;
		this.excludedRefs = excludedRefs;
		this.watchDurationMs = watchDurationMs;
		this.gcDurationMs = gcDurationMs;
		this.heapDumpDurationMs = heapDumpDurationMs;
	}
}
