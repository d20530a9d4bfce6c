using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='Retryable']"
	[Register ("com/squareup/leakcanary/Retryable", "", "Square.LeakCanary.IRetryableInvoker")]
	public interface IRetryable : IJavaObject, IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='Retryable']/method[@name='run' and count(parameter)=0]"
		[Register ("run", "()Lcom/squareup/leakcanary/Retryable$Result;", "GetRunHandler:Square.LeakCanary.IRetryableInvoker, LeakCanary.Watcher")]
		Square.LeakCanary.RetryableResult Run ();
	}
}
