using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quadatro.Api.Entity.Containers {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.api.entity.containers']/class[@name='DataContainer']"
	[global::Android.Runtime.Register ("com/quadatro/api/entity/containers/DataContainer", DoNotGenerateAcw=true)]
	public sealed class DataContainer : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/api/entity/containers/DataContainer", typeof (DataContainer));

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
		/// The runtime wraps a Java DataContainer that the SDK hands over with this constructor; the type has
		/// no public constructor, so only the SDK makes them.
		/// </summary>
		internal DataContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
