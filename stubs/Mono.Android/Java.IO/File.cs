// Stand-in for the Xamarin.Android runtime (Mono.Android.dll): the java.io types that the binding uses.
using System;
using Android.Runtime;

namespace Java.IO {
	[Register ("java/io/Serializable", DoNotGenerateAcw=true)]
	public interface ISerializable : IJavaObject {
	}

	[Register ("java/io/File", DoNotGenerateAcw=true)]
	public class File : Java.Lang.Object, ISerializable {
		static IntPtr class_handle;
		static IntPtr class_ref => JNIEnv.FindClass ("java/io/File", ref class_handle);

		protected File (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public File (string path) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				IntPtr ctor = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, ctor, new JValue (native_path)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, ctor, new JValue (native_path));
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		public string Path {
			get { return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, JNIEnv.GetMethodID (class_ref, "getPath", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef); }
		}
	}
}
