using System;
using Android.Runtime;
using Com.Quadatro.Api;
using Com.Quadatro.Api.Responses;
using Android.BillingClient.Api;

namespace Com.Quadatro.Api {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroPurchaseCallback']"
	[Register ("com/quadatro/api/QuadatroPurchaseCallback", "", "Com.Quadatro.Api.IQuadatroPurchaseCallbackInvoker")]
	public interface IQuadatroPurchaseCallback : global::Com.Quadatro.Api.IQuadatroCallback {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroPurchaseCallback']/method[@name='onResult' and count(parameter)=3 and parameter[1][@type='com.android.billingclient.api.Purchase'] and parameter[2][@type='com.quadatro.api.responses.ValidateReceiptResponse'] and parameter[3][@type='java.lang.String']]"
		[Register ("onResult", "(Lcom/android/billingclient/api/Purchase;Lcom/quadatro/api/responses/ValidateReceiptResponse;Ljava/lang/String;)V", "GetOnResult_Lcom_android_billingclient_api_Purchase_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_Handler:Com.Quadatro.Api.IQuadatroPurchaseCallbackInvoker, ComQuadatro")]
		void OnResult (global::Android.BillingClient.Api.Purchase? purchase, global::Com.Quadatro.Api.Responses.ValidateReceiptResponse? response, string? error);
	}
}
