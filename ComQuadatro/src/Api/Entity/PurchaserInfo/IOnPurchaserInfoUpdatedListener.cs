using Android.Runtime;
using Com.Quadatro.Api;
using Com.Quadatro.Api.Entity.PurchaserInfo;
using Com.Quadatro.Api.Entity.PurchaserInfo.Model;

namespace Com.Quadatro.Api.Entity.PurchaserInfo {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api.entity.purchaserInfo']/interface[@name='OnPurchaserInfoUpdatedListener']"
	[Register ("com/quadatro/api/entity/purchaserInfo/OnPurchaserInfoUpdatedListener", "", "Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListenerInvoker")]
	public interface IOnPurchaserInfoUpdatedListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api.entity.purchaserInfo']/interface[@name='OnPurchaserInfoUpdatedListener']/method[@name='didReceiveUpdatedPurchaserInfo' and count(parameter)=1 and parameter[1][@type='com.quadatro.api.entity.purchaserInfo.model.PurchaserInfoModel']]"
		[Register ("didReceiveUpdatedPurchaserInfo", "(Lcom/quadatro/api/entity/purchaserInfo/model/PurchaserInfoModel;)V", "GetDidReceiveUpdatedPurchaserInfo_Lcom_quadatro_api_entity_purchaserInfo_model_PurchaserInfoModel_Handler:Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListenerInvoker, ComQuadatro")]
		void DidReceiveUpdatedPurchaserInfo (global::Com.Quadatro.Api.Entity.PurchaserInfo.Model.PurchaserInfoModel? purchaserInfo);
	}
}
