using System;
using Android.Runtime;
using Com.Quadatro.Api;

namespace Com.Quadatro.Api {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroProfileCallback']"
	[Register ("com/quadatro/api/QuadatroProfileCallback", "", "Com.Quadatro.Api.IQuadatroProfileCallbackInvoker")]
	public interface IQuadatroProfileCallback : global::Com.Quadatro.Api.IQuadatroCallback {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroProfileCallback']/method[@name='onResult' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onResult", "(Ljava/lang/String;)V", "GetOnResult_Ljava_lang_String_Handler:Com.Quadatro.Api.IQuadatroProfileCallbackInvoker, ComQuadatro")]
		void OnResult (string? error);
	}
}
