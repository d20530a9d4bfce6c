// Stand-in for the Xamarin.Android runtime (Mono.Android.dll): managed peers of Java objects. A peer
// holds a JNI global reference until it is disposed; there is no GC bridge, so Java can collect an
// object only after its peer is disposed.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw=true)]
	public class Object : IJavaObject, IDisposable {
		// Registered peers by the Java object's identity hash.
		static readonly Dictionary<int, List<Object>> peers = new Dictionary<int, List<Object>> ();
		static IntPtr class_handle;
		int identity_hash;

		public IntPtr Handle { get; private set; }

		public Object ()
		{
			SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "()V");
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		protected virtual IntPtr ThresholdClass {
			get { return JNIEnv.FindClass ("java/lang/Object", ref class_handle); }
		}

		protected virtual Type ThresholdType {
			get { return typeof (Object); }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return;
			Handle = JNIEnv.NewGlobalRef (value);
			JNIEnv.Release (value, transfer);
			identity_hash = JNIEnv.IdentityHash (Handle);
			lock (peers) {
				if (!peers.TryGetValue (identity_hash, out var list))
					peers.Add (identity_hash, list = new List<Object> ());
				list.Add (this);
			}
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (Handle == IntPtr.Zero)
				return;
			lock (peers) {
				var list = peers [identity_hash];
				list.Remove (this);
				if (list.Count == 0)
					peers.Remove (identity_hash);
			}
			JNIEnv.DeleteGlobalRef (Handle);
			Handle = IntPtr.Zero;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T) GetObject (handle, transfer, typeof (T));
		}

		// The registered peer of the Java object if it is a type, else a new one of the managed type
		// that TypeManager finds for it.
		internal static IJavaObject GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			int hash = JNIEnv.IdentityHash (handle);
			lock (peers) {
				if (peers.TryGetValue (hash, out var list))
					foreach (var peer in list)
						if (type.IsInstanceOfType (peer) && JNIEnv.IsSameObject (peer.Handle, handle)) {
							JNIEnv.Release (handle, transfer);
							return peer;
						}
			}
			Type managed = Java.Interop.TypeManager.GetJavaToManagedType (handle, type);
			return (IJavaObject) Activator.CreateInstance (managed, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, new object [] { handle, transfer }, null);
		}
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw=true)]
	public abstract class Enum : Object {
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// A Java exception; its message is the exception's toString().
	public class Throwable : Exception {
		public Throwable (string message) : base (message)
		{
		}
	}
}
