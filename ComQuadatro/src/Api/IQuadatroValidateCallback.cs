using System;
using Android.Runtime;
using Com.Quadatro.Api;
using Com.Quadatro.Api.Responses;

namespace Com.Quadatro.Api {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroValidateCallback']"
	[Register ("com/quadatro/api/QuadatroValidateCallback", "", "Com.Quadatro.Api.IQuadatroValidateCallbackInvoker")]
	public interface IQuadatroValidateCallback : global::Com.Quadatro.Api.IQuadatroCallback {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroValidateCallback']/method[@name='onResult' and count(parameter)=2 and parameter[1][@type='com.quadatro.api.responses.ValidateReceiptResponse'] and parameter[2][@type='java.lang.String']]"
		[Register ("onResult", "(Lcom/quadatro/api/responses/ValidateReceiptResponse;Ljava/lang/String;)V", "GetOnResult_Lcom_quadatro_api_responses_ValidateReceiptResponse_Ljava_lang_String_Handler:Com.Quadatro.Api.IQuadatroValidateCallbackInvoker, ComQuadatro")]
		void OnResult (global::Com.Quadatro.Api.Responses.ValidateReceiptResponse response, string? error);
	}
}
