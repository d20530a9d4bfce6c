using System;
using Android.Runtime;

namespace Square.LeakCanary {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='GcTrigger']"
	[Register ("com/squareup/leakcanary/GcTrigger", "", "Square.LeakCanary.IGcTriggerInvoker")]
	public interface IGcTrigger : IJavaObject, IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.squareup.leakcanary']/interface[@name='GcTrigger']/method[@name='runGc' and count(parameter)=0]"
		[Register ("runGc", "()V", "GetRunGcHandler:Square.LeakCanary.IGcTriggerInvoker, LeakCanary.Watcher")]
		void RunGc ();
	}
}
