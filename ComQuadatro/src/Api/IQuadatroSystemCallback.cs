using System;
using Android.Runtime;
using Com.Quadatro.Api;
using Java.Lang;

namespace Com.Quadatro.Api {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroSystemCallback']"
	[Register ("com/quadatro/api/QuadatroSystemCallback", "", "Com.Quadatro.Api.IQuadatroSystemCallbackInvoker")]
	public interface IQuadatroSystemCallback : global::Com.Quadatro.Api.IQuadatroCallback {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroSystemCallback']/method[@name='fail' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("fail", "(Ljava/lang/String;I)V", "GetFail_Ljava_lang_String_IHandler:Com.Quadatro.Api.IQuadatroSystemCallbackInvoker, ComQuadatro")]
		void Fail (string? msg, int reqID);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroSystemCallback']/method[@name='success' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='int']]"
		[Register ("success", "(Ljava/lang/Object;I)V", "GetSuccess_Ljava_lang_Object_IHandler:Com.Quadatro.Api.IQuadatroSystemCallbackInvoker, ComQuadatro")]
		void Success (global::Java.Lang.Object? response, int reqID);
	}
}
