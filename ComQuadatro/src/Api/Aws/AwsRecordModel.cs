/*
 * Wraps a Java com/quadatro/api/aws/AwsRecordModel object so managed code can create one, read and
 * write its Data object and PartitionKey string, and call its component1, component2 and copy
 * methods. Each member looks up its Java method in the shared static _members cache by a
 * name-plus-signature key and calls it non-virtually on this peer's handle. Java objects cross as
 * raw handles, with a null managed value sent as a zero handle. Strings cross as JNI local
 * references that each member creates and deletes itself.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Quadatro.Api;
using Com.Quadatro.Api.Aws;

namespace Com.Quadatro.Api.Aws {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='AwsRecordModel']"
	[global::Android.Runtime.Register ("com/quadatro/api/aws/AwsRecordModel", DoNotGenerateAcw=true)]
    public sealed class AwsRecordModel : global::Java.Lang.Object {
		/// <summary>
		/// One instance shared by all wrappers of this type; it resolves the Java class and the
		/// method IDs named by the __id keys, and repeated calls reuse them.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/api/aws/AwsRecordModel", typeof (AwsRecordModel));
		
		/// <summary>
		/// Raw JNI handle of the Java class itself rather than of an instance, for use elsewhere in
		/// this assembly.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the Java.Lang.Object base which Java class and
		/// which managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java object reaches managed code; transfer says whether this peer
		/// takes over the given reference.
		/// </summary>
		internal AwsRecordModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='AwsRecordModel']/constructor[@name='AwsRecordModel' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/Object;Ljava/lang/String;)V", "")]
		public unsafe AwsRecordModel (global::Java.Lang.Object Data, string? PartitionKey) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A peer that already holds a Java object must not create a second one, so
			// construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// The string is created before the try, so the finally block always has this local
			// reference to delete.
			IntPtr native_PartitionKey = global::Android.Runtime.JNIEnv.NewString (PartitionKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null Data reaches the Java constructor as a zero handle, which is Java null.
				__args [0] = new JniArgumentValue (Data == null ? IntPtr.Zero : ((global::Java.Lang.Object) Data).Handle);
				__args [1] = new JniArgumentValue (native_PartitionKey);
				// The handle is attached to this peer between StartCreateInstance and
				// FinishCreateInstance. TransferLocalRef hands the new local reference to the
				// peer, which owns it from then on.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;Ljava/lang/String;)V", this, __args);
			} finally {
				// This runs even if construction throws, so repeated calls do not fill the JNI
				// local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_PartitionKey);
			}
		}
		
		public unsafe global::Java.Lang.Object? Data {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='AwsRecordModel']/method[@name='getData' and count(parameter)=0]"
			[Register ("getData", "()Ljava/lang/Object;", "")]
			get {
				const string __id = "getData.()Ljava/lang/Object;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The wrapper takes over the returned local reference, and a zero handle comes
				// back as null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='AwsRecordModel']/method[@name='setData' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[Register ("setData", "(Ljava/lang/Object;)V", "")]
			set {
				const string __id = "setData.(Ljava/lang/Object;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}
		
		public unsafe string? PartitionKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='AwsRecordModel']/method[@name='getPartitionKey' and count(parameter)=0]"
			[Register ("getPartitionKey", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPartitionKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a managed string and releases the Java
				// local reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='AwsRecordModel']/method[@name='setPartitionKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setPartitionKey", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setPartitionKey.(Ljava/lang/String;)V";
				// The Java copy of value lives only for this call.
				IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				try {
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// The reference is released whether or not setPartitionKey throws.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
				
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='AwsRecordModel']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object Component1 ()
		{
			const string __id = "component1.()Ljava/lang/Object;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// Wraps whatever object Java's component1 returns, in the same way as the Data getter.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='AwsRecordModel']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string? Component2 ()
		{
			const string __id = "component2.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// Returns a managed copy of the string from Java's component2 and frees the Java
			// reference.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.aws']/class[@name='AwsRecordModel']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.String']]"
		[Register ("copy", "(Ljava/lang/Object;Ljava/lang/String;)Lcom/quadatro/api/aws/AwsRecordModel;", "")]
		public unsafe global::Com.Quadatro.Api.Aws.AwsRecordModel? Copy (global::Java.Lang.Object? Data, string? PartitionKey)
		{
			const string __id = "copy.(Ljava/lang/Object;Ljava/lang/String;)Lcom/quadatro/api/aws/AwsRecordModel;";
			IntPtr native_PartitionKey = global::Android.Runtime.JNIEnv.NewString (PartitionKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (Data == null ? IntPtr.Zero : ((global::Java.Lang.Object) Data).Handle);
				__args [1] = new JniArgumentValue (native_PartitionKey);
				// For example, Copy(data, "k") sends data's handle and a new Java string "k". Java
				// builds the result, and GetObject wraps its handle in a managed AwsRecordModel.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Quadatro.Api.Aws.AwsRecordModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The Java string is freed after copy returns or throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_PartitionKey);
			}
		}
		
	}
}
