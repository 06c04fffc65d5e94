using System;
using Android.Runtime;
using Com.Quadatro.Api;
using Com.Quadatro.Api.Entity.PurchaserInfo;

namespace Com.Quadatro.Api {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroPurchaserInfoCallback']"
	[Register ("com/quadatro/api/QuadatroPurchaserInfoCallback", "", "Com.Quadatro.Api.IQuadatroPurchaserInfoCallbackInvoker")]
	public interface IQuadatroPurchaserInfoCallback : global::Com.Quadatro.Api.IQuadatroCallback {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroPurchaserInfoCallback']/method[@name='onResult' and count(parameter)=2 and parameter[1][@type='com.quadatro.api.entity.purchaserInfo.AttributePurchaserInfoRes'] and parameter[2][@type='java.lang.String']]"
		[Register ("onResult", "(Lcom/quadatro/api/entity/purchaserInfo/AttributePurchaserInfoRes;Ljava/lang/String;)V", "GetOnResult_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Ljava_lang_String_Handler:Com.Quadatro.Api.IQuadatroPurchaserInfoCallbackInvoker, ComQuadatro")]
		void OnResult (global::Com.Quadatro.Api.Entity.PurchaserInfo.AttributePurchaserInfoRes response, string? error);
	}
}
