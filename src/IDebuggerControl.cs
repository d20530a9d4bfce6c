/*
 * Exposes a Java interface to C# so .NET code can ask whether a debugger is attached. The Register
 * attribute ties it to its Java name and to an invoker type that forwards each call over JNI.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='DebuggerControl']"
	[Register ("com/squareup/leakcanary/DebuggerControl", "", "Square.LeakCanary.IDebuggerControlInvoker")]
	public interface IDebuggerControl : IJavaObject, IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='DebuggerControl']/method[@name='isDebuggerAttached' and count(parameter)=0]"
		bool IsDebuggerAttached {
			[Register ("isDebuggerAttached", "()Z", "GetIsDebuggerAttachedHandler:Square.LeakCanary.IDebuggerControlInvoker, LeakCanary.Watcher")] get;
		}

	}
}
