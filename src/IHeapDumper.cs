using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='HeapDumper']"
	[Register ("com/squareup/leakcanary/HeapDumper", "", "Square.LeakCanary.IHeapDumperInvoker")]
	public interface IHeapDumper : IJavaObject, IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='HeapDumper']/method[@name='dumpHeap' and count(parameter)=0]"
		[Register ("dumpHeap", "()Ljava/io/File;", "GetDumpHeapHandler:Square.LeakCanary.IHeapDumperInvoker, LeakCanary.Watcher")]
		Java.IO.File DumpHeap ();
	}
}
