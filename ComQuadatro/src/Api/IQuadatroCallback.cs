using Android.Runtime;
using Com.Quadatro.Api;

namespace Com.Quadatro.Api {
    #pragma warning disable CS0114
    #pragma warning disable CS0108
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quadatro.api']/interface[@name='QuadatroCallback']"
	[Register ("com/quadatro/api/QuadatroCallback", "", "Com.Quadatro.Api.IQuadatroCallbackInvoker")]
	public partial interface IQuadatroCallback : global::Android.Runtime.IJavaObject {
	}
	
}
