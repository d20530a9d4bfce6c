using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='WatchExecutor']"
	[Register ("com/squareup/leakcanary/WatchExecutor", "", "Square.LeakCanary.IWatchExecutorInvoker")]
	public interface IWatchExecutor : IJavaObject, IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='WatchExecutor']/method[@name='execute' and count(parameter)=1 and parameter[1][@type='com.squareup.leakcanary.Retryable']]"
		[Register ("execute", "(Lcom/squareup/leakcanary/Retryable;)V", "GetExecute_Lcom_squareup_leakcanary_Retryable_Handler:Square.LeakCanary.IWatchExecutorInvoker, LeakCanary.Watcher")]
		void Execute (Square.LeakCanary.IRetryable p0);
	}
}
