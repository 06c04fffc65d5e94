using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quadatro.Api.Entity.PurchaserInfo {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.api.entity.purchaserInfo']/class[@name='AttributePurchaserInfoRes']"
	[global::Android.Runtime.Register ("com/quadatro/api/entity/purchaserInfo/AttributePurchaserInfoRes", DoNotGenerateAcw=true)]
	public sealed class AttributePurchaserInfoRes : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/api/entity/purchaserInfo/AttributePurchaserInfoRes", typeof (AttributePurchaserInfoRes));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime wraps a Java AttributePurchaserInfoRes that the SDK hands over with this constructor; the type has
		/// no public constructor, so only the SDK makes them.
		/// </summary>
		internal AttributePurchaserInfoRes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
