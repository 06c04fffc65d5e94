/*
 * Lets managed code call the Java Purchase callback interface through JNI, and routes Java calls
 * on that interface into a managed implementation. The constructor checks the Java object and
 * keeps a global reference to its runtime class, which Dispose later releases. OnResult uses that
 * class to look up the Java method ID once and then invokes it with three arguments. In the other
 * direction, the static handler turns raw JNI handles back into managed objects and calls the
 * managed OnResult.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.BillingClient.Api;
using Com.Quadatro.Api.Responses;

namespace Com.Quadatro.Api
{
    [Register("com/quadatro/api/QuadatroPurchaseCallback", DoNotGenerateAcw = true)]
    internal class IQuadatroPurchaseCallbackInvoker : global::Java.Lang.Object, IQuadatroPurchaseCallback, global::Com.Quadatro.Api.IQuadatroCallback
    {
        /// <summary>
        /// Global reference to the wrapped object's runtime class, not to the interface class; it
        /// stays valid across JNI frames until Dispose deletes it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Class handle of the Java interface itself, taken from _members; Validate tests instances
        /// against it.
        /// </summary>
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

        /// <summary>
        /// Returns the existing managed peer for the handle when there is one; the transfer flag
        /// decides whether the caller's reference is taken over.
        /// </summary>
        public static IQuadatroPurchaseCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IQuadatroPurchaseCallback> (handle, transfer);
        }

        /// <summary>
        /// Runs before the base constructor stores the handle, so a wrong object throws
        /// InvalidCastException before any wrapper state exists.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.quadatro.api.QuadatroPurchaseCallback"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            // Zeroing after the delete means a second Dispose skips DeleteGlobalRef instead of
            // freeing the same reference twice.
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IQuadatroPurchaseCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference, which is only valid in the current JNI
            // frame, so it is promoted to a global one and the local one is freed at once.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Holds the single delegate given to the runtime for Java-to-managed calls; keeping it in
        /// a static field keeps it reachable while native code holds it.
        /// </summary>
        static Delegate cb_onResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Creates the wrapped delegate on first use only; later calls return the cached one.
        /// </summary>
        static Delegate GetOnResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_Handler ()
        {
            if (cb_onResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_ == null)
                cb_onResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_OnResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_);
            return cb_onResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_;
        }

        /// <summary>
        /// Entry point for Java calling onResult on a managed implementation; all handles are
        /// borrowed from the caller, hence DoNotTransfer, and a zero handle becomes null.
        /// </summary>
        static void n_OnResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_purchase, IntPtr native_response, IntPtr native_error)
        {
            IQuadatroPurchaseCallback __this = global::Java.Lang.Object.GetObject<IQuadatroPurchaseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Purchase purchase = global::Java.Lang.Object.GetObject<global::Android.BillingClient.Api.Purchase> (native_purchase, JniHandleOwnership.DoNotTransfer);
            ValidateReceiptResponse response = global::Java.Lang.Object.GetObject<global::Com.Quadatro.Api.Responses.ValidateReceiptResponse> (native_response, JniHandleOwnership.DoNotTransfer);
            string error = JNIEnv.GetString (native_error, JniHandleOwnership.DoNotTransfer);
            __this.OnResult (purchase, response, error);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID cached per instance, because it is resolved against this instance's class_ref.
        /// </summary>
        IntPtr id_onResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_;
        public unsafe void OnResult (global::Android.BillingClient.Api.Purchase purchase, global::Com.Quadatro.Api.Responses.ValidateReceiptResponse response, string error)
        {
            // The descriptor must match the Java signature exactly: Purchase,
            // ValidateReceiptResponse, String, returning void.
            if (id_onResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_ == IntPtr.Zero)
                id_onResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onResult", "(Lcom/android/billingclient/api/Purchase;Lcom/quadatro/api/responses/ValidateReceiptResponse;Ljava/lang/String;)V");
            IntPtr native_error = JNIEnv.NewString (error);
            JValue* __args = stackalloc JValue [3];
            // Slots follow the Java parameter order (0 purchase, 1 response, 2 error); a null
            // managed argument is passed as a zero handle, which Java sees as null.
            __args [0] = new JValue (purchase == null ? IntPtr.Zero : ((global::Java.Lang.Object) purchase).Handle);
            __args [1] = new JValue (response == null ? IntPtr.Zero : ((global::Java.Lang.Object) response).Handle);
            __args [2] = new JValue (native_error);
            JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_, __args);
            // Frees the local string reference from NewString; the other two arguments are
            // existing handles owned by their wrappers and are not deleted here.
            JNIEnv.DeleteLocalRef (native_error);
        }

        /// <summary>
        /// Binds the Java interface name to this type; java_class_ref and ThresholdType both read
        /// from it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/api/QuadatroPurchaseCallback", typeof (IQuadatroPurchaseCallbackInvoker));
    }
}
