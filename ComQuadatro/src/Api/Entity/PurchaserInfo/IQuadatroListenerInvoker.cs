/*
 * Bridges one Java object implementing the listener interface to .NET and back. The constructor
 * checks that the handle is an instance of that interface, then keeps a global reference to the
 * object's class until Dispose releases it. Calls from .NET look up the Java method ID once and
 * pass the argument's handle through JNI. Calls from Java enter through a lazily built static
 * delegate that turns both handles into managed objects and forwards them to the interface method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quadatro.Api.Entity.PurchaserInfo {

	[global::Android.Runtime.Register ("com/quadatro/api/entity/purchaserInfo/QuadatroListener", DoNotGenerateAcw=true)]
	internal class IQuadatroListenerInvoker : global::Java.Lang.Object, IQuadatroListener {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/api/entity/purchaserInfo/QuadatroListener", typeof (IQuadatroListenerInvoker));
		static System.IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Uses the instance's own class reference from the constructor, not the interface class
		/// reference.
		/// </summary>
		protected override System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		System.IntPtr class_ref;

		public static IQuadatroListener GetObject (System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IQuadatroListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so a mismatched object throws
		/// InvalidCastException before any wrapper is built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.quadatro.api.entity.purchaserInfo.QuadatroListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after deleting it keeps a second Dispose from freeing the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IQuadatroListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only in the current native
			// frame, so it is promoted to a global one for later calls and the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_didReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_;
#pragma warning disable 0169
		static Delegate GetDidReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Handler ()
		{
			// Built on first request and cached in the static field, so every later request
			// returns the same delegate.
			if (cb_didReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_ == null)
				cb_didReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DidReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_);
			return cb_didReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_;
		}

		static void n_DidReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_ (IntPtr jnienv, IntPtr native__this, IntPtr native_purchaserInfo)
		{
			// DoNotTransfer leaves both JNI references with the calling Java side; the wrapper
			// does not free them.
			global::Com.Quadatro.Api.Entity.PurchaserInfo.IQuadatroListener __this = global::Java.Lang.Object.GetObject<global::Com.Quadatro.Api.Entity.PurchaserInfo.IQuadatroListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Quadatro.Api.Entity.PurchaserInfo.AttributePurchaserInfoRes purchaserInfo = global::Java.Lang.Object.GetObject<global::Com.Quadatro.Api.Entity.PurchaserInfo.AttributePurchaserInfoRes> (native_purchaserInfo, JniHandleOwnership.DoNotTransfer);
			__this.DidReceiveUpdatedPurchaserInfo (purchaserInfo);
		}
#pragma warning restore 0169

		IntPtr id_didReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_;
		public unsafe void DidReceiveUpdatedPurchaserInfo (global::Com.Quadatro.Api.Entity.PurchaserInfo.AttributePurchaserInfoRes purchaserInfo)
		{
			// The method ID is cached per instance after the first call, looked up on class_ref by
			// name and JNI signature.
			if (id_didReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_ == IntPtr.Zero)
				id_didReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_ = JNIEnv.GetMethodID (class_ref, "didReceiveUpdatedPurchaserInfo", "(Lcom/quadatro/api/entity/purchaserInfo/AttributePurchaserInfoRes;)V");
			JValue* __args = stackalloc JValue [1];
			// A null purchaserInfo is sent to Java as a null reference.
			__args [0] = new JValue (purchaserInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) purchaserInfo).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_didReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_, __args);
		}

	}
}
