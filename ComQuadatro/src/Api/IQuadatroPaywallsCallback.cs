using System;
using Android.Runtime;
using Com.Quadatro.Api;
using Com.Quadatro.Api.Entity.Containers;

namespace Com.Quadatro.Api {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroPaywallsCallback']"
	[Register ("com/quadatro/api/QuadatroPaywallsCallback", "", "Com.Quadatro.Api.IQuadatroPaywallsCallbackInvoker")]
	public interface IQuadatroPaywallsCallback : global::Com.Quadatro.Api.IQuadatroCallback {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroPaywallsCallback']/method[@name='onResult' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;com.quadatro.api.entity.containers.DataContainer&gt;'] and parameter[2][@type='java.util.List&lt;com.quadatro.api.entity.containers.Product&gt;'] and parameter[3][@type='java.lang.String']]"
		[Register ("onResult", "(Ljava/util/ArrayList;Ljava/util/ArrayList;Ljava/lang/String;)V", "GetOnResult_Ljava_util_ArrayList_Ljava_util_ArrayList_Ljava_lang_String_Handler:Com.Quadatro.Api.IQuadatroPaywallsCallbackInvoker, ComQuadatro")]
		void OnResult (global::System.Collections.Generic.IList<global::Com.Quadatro.Api.Entity.Containers.DataContainer> containers, global::System.Collections.Generic.IList<global::Com.Quadatro.Api.Entity.Containers.Product> products, string? error);
	}
	
}
