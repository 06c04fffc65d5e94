using System;
using Android.Runtime;
using Com.Quadatro.Api;
using Java.Lang;

namespace Com.Quadatro.Api {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroPaywallsInfoCallback']"
	[Register ("com/quadatro/api/QuadatroPaywallsInfoCallback", "", "Com.Quadatro.Api.IQuadatroPaywallsInfoCallbackInvoker")]
	public interface IQuadatroPaywallsInfoCallback : global::Com.Quadatro.Api.IQuadatroCallback {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroPaywallsInfoCallback']/method[@name='onResult' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;java.lang.Object&gt;'] and parameter[2][@type='java.lang.String']]"
		[Register ("onResult", "(Ljava/util/ArrayList;Ljava/lang/String;)V", "GetOnResult_Ljava_util_ArrayList_Ljava_lang_String_Handler:Com.Quadatro.Api.IQuadatroPaywallsInfoCallbackInvoker, ComQuadatro")]
		void OnResult (global::System.Collections.Generic.IList<global::Java.Lang.Object> data, string? error);
	}
	
}
