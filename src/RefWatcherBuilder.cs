/*
 * Wraps a Java builder class so that .NET code can configure and build a RefWatcher through JNI.
 * The public configuration methods each take one collaborator: debugger control, excluded refs, GC
 * trigger, heap dump listener, heap dumper or watch executor. Each passes it to the Java method of
 * the same name and returns the Java result. The protected virtual members expose the Java
 * defaults and the disabled flag. Each of these pairs a .NET-to-Java call with a static callback
 * path, so a .NET subclass that overrides one is reached when Java calls it.
 */
using System;
using Android.Runtime;

namespace Square.LeakCanary
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.squareup.leakcanary']/class[@name='RefWatcherBuilder']"
	[global::Android.Runtime.Register ("com/squareup/leakcanary/RefWatcherBuilder", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.squareup.leakcanary.RefWatcherBuilder<T>"})]
	public class RefWatcherBuilder : global::Java.Lang.Object {
		// The Square.LeakCanary.RefWatcherBuilder cannot be abstract since the type parameter 'T' cannot be constrained to 'Square.LeakCanary.RefWatcherBuilder'.

		internal static IntPtr java_class_handle;
		// Resolves the Java class on first access, and FindClass keeps the handle in
		// java_class_handle through the ref parameter. Every method ID in this class is looked up
		// against this class.
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/squareup/leakcanary/RefWatcherBuilder", ref java_class_handle);
			}
		}

		// Together with ThresholdType, this decides how the virtual members call Java. An exact
		// RefWatcherBuilder uses ordinary virtual dispatch. A .NET subclass instead calls the Java
		// implementation on this class non-virtually, so a subclass override that calls base does
		// not dispatch back into itself.
		protected override IntPtr ThresholdClass { get { return class_ref; } }
		
		protected override global::System.Type ThresholdType {
			get {
				return typeof (Square.LeakCanary.RefWatcherBuilder);
			}
		}
		
		// Wraps a Java object that already exists instead of creating a new one. The transfer
		// value tells the wrapper whether it takes over the given reference.
		protected RefWatcherBuilder (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		// Holds the JNI method ID of the Java no-argument constructor; IntPtr.Zero means it has
		// not been looked up yet.
		static IntPtr id_ctor;
		[Register (".ctor", "()V", "")]
		public RefWatcherBuilder ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes no handle, so a handle present here was attached before this
			// body ran. Returning keeps the wrapper bound to that object instead of creating a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// For a .NET subclass, the Java object is created from the Java peer class that
			// GetType() maps to, so Java calls can reach the subclass overrides. The constructor
			// ID cached below belongs to the base class and is not used on this path.
			if (GetType () != typeof (RefWatcherBuilder)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// Creation happens in two steps. StartCreateInstance allocates the object and
				// SetHandle binds it to this wrapper, taking over the local reference. Only after
				// that does FinishCreateInstance run the Java constructor, so the wrapper already
				// holds the handle when the constructor runs.
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// For an exact RefWatcherBuilder, the base Java class is created in the same two
			// steps, using the constructor ID fetched once and reused.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		// The callback delegate is created once and reused. The connector name in the Register
		// attribute on IsDisabled points to GetIsDisabledHandler, and through it Java calls to
		// isDisabled reach n_IsDisabled.
		static Delegate cb_isDisabled;
		static Delegate GetIsDisabledHandler ()
		{
			if (cb_isDisabled == null)
				cb_isDisabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDisabled);
			return cb_isDisabled;
		}

		// Entry point for calls from Java. It finds the managed wrapper of the Java object and
		// returns its IsDisabled, which runs a subclass override if one exists.
		static bool n_IsDisabled (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming reference owned by the Java caller, so the wrapper
			// does not release it.
			var __this = global::Java.Lang.Object.GetObject<Square.LeakCanary.RefWatcherBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDisabled;
		}

		static IntPtr id_isDisabled;
		protected virtual bool IsDisabled {
			[Register ("isDisabled", "()Z", "GetIsDisabledHandler")]
			get {
				if (id_isDisabled == IntPtr.Zero)
					id_isDisabled = JNIEnv.GetMethodID (class_ref, "isDisabled", "()Z");

				// For the exact type, this is a normal virtual call, so any Java override applies.
				// For a subclass, it is a non-virtual call to the Java implementation, and that
				// method ID is looked up again on each call rather than cached.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isDisabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDisabled", "()Z"));
			}
		}

		static IntPtr id_build;
		[Register ("build", "()Lcom/squareup/leakcanary/RefWatcher;", "")]
		public Square.LeakCanary.RefWatcher Build ()
		{
			if (id_build == IntPtr.Zero)
				id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/squareup/leakcanary/RefWatcher;");
			// The Java call returns a new local reference, and TransferLocalRef lets the
			// RefWatcher wrapper take it over. A null Java result gives a null wrapper.
			return global::Java.Lang.Object.GetObject<Square.LeakCanary.RefWatcher> (JNIEnv.CallObjectMethod (Handle, id_build), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_debuggerControl_Lcom_squareup_leakcanary_DebuggerControl_;
		// The connector is empty, so this method is not virtual, and Java calls to debuggerControl
		// are not routed to .NET, unlike the Default* members.
		[Register ("debuggerControl", "(Lcom/squareup/leakcanary/DebuggerControl;)Lcom/squareup/leakcanary/RefWatcherBuilder;", "")]
		public unsafe global::Java.Lang.Object DebuggerControl (Square.LeakCanary.IDebuggerControl p0)
		{
			if (id_debuggerControl_Lcom_squareup_leakcanary_DebuggerControl_ == IntPtr.Zero)
				id_debuggerControl_Lcom_squareup_leakcanary_DebuggerControl_ = JNIEnv.GetMethodID (class_ref, "debuggerControl", "(Lcom/squareup/leakcanary/DebuggerControl;)Lcom/squareup/leakcanary/RefWatcherBuilder;");
			// The single argument is placed in a stack-allocated JValue array that lives only for
			// this call, which is why the method is marked unsafe.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The Java method returns the builder's type parameter T. The result therefore arrives
			// as a plain Java.Lang.Object wrapper, not as a RefWatcherBuilder.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_debuggerControl_Lcom_squareup_leakcanary_DebuggerControl_, __args), JniHandleOwnership.TransferLocalRef);
		}

		// Uses the same callback pattern as IsDisabled: the delegate is made on the first request
		// and kept for later ones.
		static Delegate cb_defaultDebuggerControl;
		static Delegate GetDefaultDebuggerControlHandler ()
		{
			if (cb_defaultDebuggerControl == null)
				cb_defaultDebuggerControl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DefaultDebuggerControl);
			return cb_defaultDebuggerControl;
		}

		// Called from Java when a .NET subclass overrides DefaultDebuggerControl. It finds the
		// wrapper for the Java object and runs the override.
		static IntPtr n_DefaultDebuggerControl (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Square.LeakCanary.RefWatcherBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The object the override returns is handed to Java as a local JNI reference, which
			// becomes the Java method's return value.
			return JNIEnv.ToLocalJniHandle (__this.DefaultDebuggerControl ());
		}

		static IntPtr id_defaultDebuggerControl;
		[Register ("defaultDebuggerControl", "()Lcom/squareup/leakcanary/DebuggerControl;", "GetDefaultDebuggerControlHandler")]
		protected virtual Square.LeakCanary.IDebuggerControl DefaultDebuggerControl ()
		{
			if (id_defaultDebuggerControl == IntPtr.Zero)
				id_defaultDebuggerControl = JNIEnv.GetMethodID (class_ref, "defaultDebuggerControl", "()Lcom/squareup/leakcanary/DebuggerControl;");

			// Follows the same dispatch rule as IsDisabled. The returned local reference is taken
			// over by the interface wrapper that GetObject produces.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.IDebuggerControl> (JNIEnv.CallObjectMethod (Handle, id_defaultDebuggerControl), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.IDebuggerControl> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "defaultDebuggerControl", "()Lcom/squareup/leakcanary/DebuggerControl;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_defaultExcludedRefs;
		static Delegate GetDefaultExcludedRefsHandler ()
		{
			if (cb_defaultExcludedRefs == null)
				cb_defaultExcludedRefs = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DefaultExcludedRefs);
			return cb_defaultExcludedRefs;
		}

		static IntPtr n_DefaultExcludedRefs (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Square.LeakCanary.RefWatcherBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultExcludedRefs ());
		}

		static IntPtr id_defaultExcludedRefs;
		// Returns the default excluded references. A .NET subclass may override this; otherwise
		// the Java class's own default comes back through the call below.
		[Register ("defaultExcludedRefs", "()Lcom/squareup/leakcanary/ExcludedRefs;", "GetDefaultExcludedRefsHandler")]
		protected virtual Square.LeakCanary.ExcludedRefs DefaultExcludedRefs ()
		{
			if (id_defaultExcludedRefs == IntPtr.Zero)
				id_defaultExcludedRefs = JNIEnv.GetMethodID (class_ref, "defaultExcludedRefs", "()Lcom/squareup/leakcanary/ExcludedRefs;");

			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.ExcludedRefs> (JNIEnv.CallObjectMethod (Handle, id_defaultExcludedRefs), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.ExcludedRefs> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "defaultExcludedRefs", "()Lcom/squareup/leakcanary/ExcludedRefs;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_defaultGcTrigger;
		static Delegate GetDefaultGcTriggerHandler ()
		{
			if (cb_defaultGcTrigger == null)
				cb_defaultGcTrigger = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DefaultGcTrigger);
			return cb_defaultGcTrigger;
		}

		// Bridges Java calls of defaultGcTrigger to a .NET override. Its return value goes back to
		// Java through ToLocalJniHandle, as with the debugger control default.
		static IntPtr n_DefaultGcTrigger (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Square.LeakCanary.RefWatcherBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultGcTrigger ());
		}

		static IntPtr id_defaultGcTrigger;
		[Register ("defaultGcTrigger", "()Lcom/squareup/leakcanary/GcTrigger;", "GetDefaultGcTriggerHandler")]
		protected virtual Square.LeakCanary.IGcTrigger DefaultGcTrigger ()
		{
			if (id_defaultGcTrigger == IntPtr.Zero)
				id_defaultGcTrigger = JNIEnv.GetMethodID (class_ref, "defaultGcTrigger", "()Lcom/squareup/leakcanary/GcTrigger;");

			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.IGcTrigger> (JNIEnv.CallObjectMethod (Handle, id_defaultGcTrigger), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.IGcTrigger> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "defaultGcTrigger", "()Lcom/squareup/leakcanary/GcTrigger;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_defaultHeapDumpListener;
		static Delegate GetDefaultHeapDumpListenerHandler ()
		{
			if (cb_defaultHeapDumpListener == null)
				cb_defaultHeapDumpListener = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DefaultHeapDumpListener);
			return cb_defaultHeapDumpListener;
		}

		static IntPtr n_DefaultHeapDumpListener (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Square.LeakCanary.RefWatcherBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultHeapDumpListener ());
		}

		static IntPtr id_defaultHeapDumpListener;
		[Register ("defaultHeapDumpListener", "()Lcom/squareup/leakcanary/HeapDump$Listener;", "GetDefaultHeapDumpListenerHandler")]
		protected virtual Square.LeakCanary.HeapDump.IListener DefaultHeapDumpListener ()
		{
			if (id_defaultHeapDumpListener == IntPtr.Zero)
				id_defaultHeapDumpListener = JNIEnv.GetMethodID (class_ref, "defaultHeapDumpListener", "()Lcom/squareup/leakcanary/HeapDump$Listener;");

			// Returns the nested HeapDump.IListener type, and otherwise uses the same two dispatch
			// paths and ownership transfer as the other defaults.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.HeapDump.IListener> (JNIEnv.CallObjectMethod (Handle, id_defaultHeapDumpListener), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.HeapDump.IListener> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "defaultHeapDumpListener", "()Lcom/squareup/leakcanary/HeapDump$Listener;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_defaultHeapDumper;
		static Delegate GetDefaultHeapDumperHandler ()
		{
			if (cb_defaultHeapDumper == null)
				cb_defaultHeapDumper = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DefaultHeapDumper);
			return cb_defaultHeapDumper;
		}

		static IntPtr n_DefaultHeapDumper (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Square.LeakCanary.RefWatcherBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultHeapDumper ());
		}

		static IntPtr id_defaultHeapDumper;
		// The connector GetDefaultHeapDumperHandler lets Java reach a .NET override of this
		// method. The method ID is fetched on the first call and kept in id_defaultHeapDumper.
		[Register ("defaultHeapDumper", "()Lcom/squareup/leakcanary/HeapDumper;", "GetDefaultHeapDumperHandler")]
		protected virtual Square.LeakCanary.IHeapDumper DefaultHeapDumper ()
		{
			if (id_defaultHeapDumper == IntPtr.Zero)
				id_defaultHeapDumper = JNIEnv.GetMethodID (class_ref, "defaultHeapDumper", "()Lcom/squareup/leakcanary/HeapDumper;");

			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.IHeapDumper> (JNIEnv.CallObjectMethod (Handle, id_defaultHeapDumper), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.IHeapDumper> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "defaultHeapDumper", "()Lcom/squareup/leakcanary/HeapDumper;")), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_defaultWatchExecutor;
		static Delegate GetDefaultWatchExecutorHandler ()
		{
			if (cb_defaultWatchExecutor == null)
				cb_defaultWatchExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_DefaultWatchExecutor);
			return cb_defaultWatchExecutor;
		}

		static IntPtr n_DefaultWatchExecutor (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Square.LeakCanary.RefWatcherBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultWatchExecutor ());
		}

		static IntPtr id_defaultWatchExecutor;
		// The IWatchExecutor returned here exposes Execute, which takes an IRetryable. Like the
		// other defaults, a subclass override of it is reached from Java through
		// n_DefaultWatchExecutor.
		[Register ("defaultWatchExecutor", "()Lcom/squareup/leakcanary/WatchExecutor;", "GetDefaultWatchExecutorHandler")]
		protected virtual Square.LeakCanary.IWatchExecutor DefaultWatchExecutor ()
		{
			if (id_defaultWatchExecutor == IntPtr.Zero)
				id_defaultWatchExecutor = JNIEnv.GetMethodID (class_ref, "defaultWatchExecutor", "()Lcom/squareup/leakcanary/WatchExecutor;");

			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.IWatchExecutor> (JNIEnv.CallObjectMethod (Handle, id_defaultWatchExecutor), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<Square.LeakCanary.IWatchExecutor> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "defaultWatchExecutor", "()Lcom/squareup/leakcanary/WatchExecutor;")), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_excludedRefs_Lcom_squareup_leakcanary_ExcludedRefs_;
		// Takes a concrete ExcludedRefs object rather than an interface. Marshalling and the
		// returned wrapper work as in DebuggerControl.
		[Register ("excludedRefs", "(Lcom/squareup/leakcanary/ExcludedRefs;)Lcom/squareup/leakcanary/RefWatcherBuilder;", "")]
		public unsafe global::Java.Lang.Object ExcludedRefs (Square.LeakCanary.ExcludedRefs p0)
		{
			if (id_excludedRefs_Lcom_squareup_leakcanary_ExcludedRefs_ == IntPtr.Zero)
				id_excludedRefs_Lcom_squareup_leakcanary_ExcludedRefs_ = JNIEnv.GetMethodID (class_ref, "excludedRefs", "(Lcom/squareup/leakcanary/ExcludedRefs;)Lcom/squareup/leakcanary/RefWatcherBuilder;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_excludedRefs_Lcom_squareup_leakcanary_ExcludedRefs_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_gcTrigger_Lcom_squareup_leakcanary_GcTrigger_;
		[Register ("gcTrigger", "(Lcom/squareup/leakcanary/GcTrigger;)Lcom/squareup/leakcanary/RefWatcherBuilder;", "")]
		public unsafe global::Java.Lang.Object GcTrigger (Square.LeakCanary.IGcTrigger p0)
		{
			if (id_gcTrigger_Lcom_squareup_leakcanary_GcTrigger_ == IntPtr.Zero)
				id_gcTrigger_Lcom_squareup_leakcanary_GcTrigger_ = JNIEnv.GetMethodID (class_ref, "gcTrigger", "(Lcom/squareup/leakcanary/GcTrigger;)Lcom/squareup/leakcanary/RefWatcherBuilder;");
			// Java receives p0 as its JNI handle inside the JValue. The caller's wrapper keeps
			// ownership of that reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_gcTrigger_Lcom_squareup_leakcanary_GcTrigger_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_heapDumpListener_Lcom_squareup_leakcanary_HeapDump_Listener_;
		[Register ("heapDumpListener", "(Lcom/squareup/leakcanary/HeapDump$Listener;)Lcom/squareup/leakcanary/RefWatcherBuilder;", "")]
		public unsafe global::Java.Lang.Object HeapDumpListener (Square.LeakCanary.HeapDump.IListener p0)
		{
			if (id_heapDumpListener_Lcom_squareup_leakcanary_HeapDump_Listener_ == IntPtr.Zero)
				id_heapDumpListener_Lcom_squareup_leakcanary_HeapDump_Listener_ = JNIEnv.GetMethodID (class_ref, "heapDumpListener", "(Lcom/squareup/leakcanary/HeapDump$Listener;)Lcom/squareup/leakcanary/RefWatcherBuilder;");
			// The listener crosses to Java as its handle. The result gets its own wrapper from
			// GetObject, which takes over the returned local reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_heapDumpListener_Lcom_squareup_leakcanary_HeapDump_Listener_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_heapDumper_Lcom_squareup_leakcanary_HeapDumper_;
		[Register ("heapDumper", "(Lcom/squareup/leakcanary/HeapDumper;)Lcom/squareup/leakcanary/RefWatcherBuilder;", "")]
		public unsafe global::Java.Lang.Object HeapDumper (Square.LeakCanary.IHeapDumper p0)
		{
			if (id_heapDumper_Lcom_squareup_leakcanary_HeapDumper_ == IntPtr.Zero)
				id_heapDumper_Lcom_squareup_leakcanary_HeapDumper_ = JNIEnv.GetMethodID (class_ref, "heapDumper", "(Lcom/squareup/leakcanary/HeapDumper;)Lcom/squareup/leakcanary/RefWatcherBuilder;");
			// Uses the same one-argument marshalling as the other setters. It passes the heap
			// dumper's handle and wraps the Java return value as Java.Lang.Object.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_heapDumper_Lcom_squareup_leakcanary_HeapDumper_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_self;
		// Self is protected but not virtual, and its connector is empty. It calls the Java self
		// method directly and returns the builder typed as Java.Lang.Object, because the Java
		// return type is T.
		[Register ("self", "()Lcom/squareup/leakcanary/RefWatcherBuilder;", "")]
		protected global::Java.Lang.Object Self ()
		{
			if (id_self == IntPtr.Zero)
				id_self = JNIEnv.GetMethodID (class_ref, "self", "()Lcom/squareup/leakcanary/RefWatcherBuilder;");
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_self), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_watchExecutor_Lcom_squareup_leakcanary_WatchExecutor_;
		[Register ("watchExecutor", "(Lcom/squareup/leakcanary/WatchExecutor;)Lcom/squareup/leakcanary/RefWatcherBuilder;", "")]
		public unsafe global::Java.Lang.Object WatchExecutor (Square.LeakCanary.IWatchExecutor p0)
		{
			if (id_watchExecutor_Lcom_squareup_leakcanary_WatchExecutor_ == IntPtr.Zero)
				id_watchExecutor_Lcom_squareup_leakcanary_WatchExecutor_ = JNIEnv.GetMethodID (class_ref, "watchExecutor", "(Lcom/squareup/leakcanary/WatchExecutor;)Lcom/squareup/leakcanary/RefWatcherBuilder;");
			// This is the last setter, and it follows the same steps as the others. The method ID
			// is cached on first use, the argument goes in a one-element JValue array, and the
			// returned local reference is taken over by the new wrapper.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_watchExecutor_Lcom_squareup_leakcanary_WatchExecutor_, __args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
