/*
 * Exposes static members of the Java class com/quadatro/api/aws/HashingKt: the MAC algorithm name
 * and ToHexString, which sends a byte array to Java's toHexString and returns the resulting
 * string. Calls go through the static _members cache.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Quadatro.Api.Aws;

namespace Com.Quadatro.Api.Aws {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='HashingKt']"
	[global::Android.Runtime.Register ("com/quadatro/api/aws/HashingKt", DoNotGenerateAcw=true)]
    public sealed class HashingKt : global::Java.Lang.Object {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='HashingKt']/field[@name='MAC_ALGORITHM']"
		[Register ("MAC_ALGORITHM")]
		public const string MacAlgorithm = (string) "HmacSHA256";

		/// <summary>
		/// This cache resolves the Java class and the static method IDs for the toHexString key.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/api/aws/HashingKt", typeof (HashingKt));
	
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal HashingKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='HashingKt']/method[@name='toHexString' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("toHexString", "([B)Ljava/lang/String;", "")]
		public static unsafe string? ToHexString (byte[]? obj)
		{
			// The managed bytes are copied into a new Java byte array; for example, a 3-byte input
			// becomes a 3-element Java array passed as the only argument.
			IntPtr native_obj = global::Android.Runtime.JNIEnv.NewArray (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("toHexString.([B)Ljava/lang/String;", __args);
				// The result is copied into a managed string, and its Java local reference is
				// released.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// This runs only when a managed array was given. Java's array contents are copied
				// back into obj, so any change Java made is visible to the caller, and then the
				// array's local reference is freed.
				if (obj != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_obj, obj);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_obj);
				}
				
			}
		}
		
	}
}
