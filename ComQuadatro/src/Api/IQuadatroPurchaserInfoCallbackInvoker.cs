/*
 * Bridges the Java PurchaserInfo callback interface and managed code through JNI, in both
 * directions. Construction validates the Java object and pins its runtime class as a global
 * reference, which Dispose deletes. Managed calls to OnResult resolve the two-argument Java method
 * once and invoke it. Java calls reach the static handler, which wraps the incoming handles and
 * forwards them to the managed OnResult.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.BillingClient.Api;
using Com.Quadatro.Api.Responses;
using Com.Quadatro.Api.Entity.PurchaserInfo;

namespace Com.Quadatro.Api
{
    [Register("com/quadatro/api/QuadatroPurchaserInfoCallback", DoNotGenerateAcw = true)]
    internal class IQuadatroPurchaserInfoCallbackInvoker : global::Java.Lang.Object, IQuadatroPurchaserInfoCallback, global::Com.Quadatro.Api.IQuadatroCallback
    {
        /// <summary>
        /// Global reference to the runtime class of the wrapped object; ThresholdClass returns it
        /// and OnResult resolves the method ID on it.
        /// </summary>
        IntPtr class_ref;

        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        public static IQuadatroPurchaserInfoCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IQuadatroPurchaserInfoCallback> (handle, transfer);
        }

        /// <summary>
        /// Throws InvalidCastException naming the actual Java class when the handle does not
        /// implement the interface; this check runs before the base constructor sees the handle.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.quadatro.api.QuadatroPurchaserInfoCallback"));
            return handle;
        }

        /// <summary>
        /// Releases the class reference before base disposal; resetting it to zero makes repeated
        /// Dispose calls harmless.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Validation happens in the base-constructor argument, then the local class reference is
        /// swapped for a global one and released so the local reference table does not grow.
        /// </summary>
        public IQuadatroPurchaserInfoCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Static cache of the delegate handed to the runtime; one instance serves every object of
        /// this type.
        /// </summary>
        static Delegate cb_onResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetOnResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_Handler ()
        {
            if (cb_onResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_ == null)
                cb_onResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_);
            return cb_onResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_;
        }

        /// <summary>
        /// Called from Java with borrowed handles, so nothing is taken over; a zero response handle
        /// becomes null and a zero error handle becomes a null string.
        /// </summary>
        static void n_OnResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response, IntPtr native_error)
        {
            IQuadatroPurchaserInfoCallback __this = global::Java.Lang.Object.GetObject<IQuadatroPurchaserInfoCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            AttributePurchaserInfoRes response = global::Java.Lang.Object.GetObject<global::Com.Quadatro.Api.Entity.PurchaserInfo.AttributePurchaserInfoRes> (native_response, JniHandleOwnership.DoNotTransfer);
            string error = JNIEnv.GetString (native_error, JniHandleOwnership.DoNotTransfer);
            __this.OnResult (response, error);
        }
#pragma warning restore 0169

        /// <summary>
        /// Starts at zero and is filled on the first OnResult call, saving a JNI lookup on later
        /// calls.
        /// </summary>
        IntPtr id_onResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_;
        public unsafe void OnResult (global::Com.Quadatro.Api.Entity.PurchaserInfo.AttributePurchaserInfoRes response, string error)
        {
            // Descriptor for onResult taking AttributePurchaserInfoRes and String and returning
            // void; a mismatch makes the lookup fail.
            if (id_onResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_ == IntPtr.Zero)
                id_onResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onResult", "(Lcom/quadatro/api/entity/purchaserInfo/AttributePurchaserInfoRes;Ljava/lang/String;)V");
            IntPtr native_error = JNIEnv.NewString (error);
            // Two slots in Java parameter order: 0 holds the response handle, or zero for null,
            // and 1 holds the new error string.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (response == null ? IntPtr.Zero : ((global::Java.Lang.Object) response).Handle);
            __args [1] = new JValue (native_error);
            JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_, __args);
            // Only the string created by NewString is a fresh local reference, so it is the only
            // one deleted after the call.
            JNIEnv.DeleteLocalRef (native_error);
        }

        /// <summary>
        /// Peer metadata keyed by the Java interface name, used for the instance check in Validate
        /// and for ThresholdType.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/api/QuadatroPurchaserInfoCallback", typeof (IQuadatroPurchaserInfoCallbackInvoker));
    }
}
