using Android.Runtime;
using Com.Quadatro.Api;
using Com.Quadatro.Api.Entity.PurchaserInfo;
using Com.Quadatro.Api.Entity.PurchaserInfo.Model;
using Java.Lang;

namespace Com.Quadatro.Api.Entity.PurchaserInfo {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api.entity.purchaserInfo']/interface[@name='QuadatroListener']"
	[Register ("com/quadatro/api/entity/purchaserInfo/QuadatroListener", "", "Com.Quadatro.Api.Entity.PurchaserInfo.IQuadatroListenerInvoker")]
	public interface IQuadatroListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.entity.purchaserInfo']/interface[@name='QuadatroListener']/method[@name='didReceiveUpdatedPurchaserInfo' and count(parameter)=1 and parameter[1][@type='com.quadatro.api.entity.purchaserInfo.AttributePurchaserInfoRes']]"
		[Register ("didReceiveUpdatedPurchaserInfo", "(Lcom/quadatro/api/entity/purchaserInfo/AttributePurchaserInfoRes;)V", "GetDidReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_AttributePurchaserInfoRes_Handler:Com.Quadatro.Api.Entity.PurchaserInfo.IQuadatroListenerInvoker, ComQuadatro")]
		void DidReceiveUpdatedPurchaserInfo (global::Com.Quadatro.Api.Entity.PurchaserInfo.AttributePurchaserInfoRes purchaserInfo);
	}
}
