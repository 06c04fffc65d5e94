using System;
using Android.Runtime;
using Com.Quadatro.Api;
using Com.Quadatro.Api.Responses;

namespace Com.Quadatro.Api {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroRestoreCallback']"
	[Register ("com/quadatro/api/QuadatroRestoreCallback", "", "Com.Quadatro.Api.IQuadatroRestoreCallbackInvoker")]
	public interface IQuadatroRestoreCallback : global::Com.Quadatro.Api.IQuadatroCallback {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroRestoreCallback']/method[@name='onResult' and count(parameter)=2 and parameter[1][@type='com.quadatro.api.responses.RestoreReceiptResponse'] and parameter[2][@type='java.lang.String']]"
		[Register ("onResult", "(Lcom/quadatro/api/responses/RestoreReceiptResponse;Ljava/lang/String;)V", "GetOnResult_Lcom_quadatro_api_responses_RestoreReceiptResponse_Ljava_lang_String_Handler:Com.Quadatro.Api.IQuadatroRestoreCallbackInvoker, ComQuadatro")]
		void OnResult (global::Com.Quadatro.Api.Responses.RestoreReceiptResponse response, string? error);
	}
}
