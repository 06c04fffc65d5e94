using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quadatro.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.utils']/class[@name='PreferenceManager']"
	[global::Android.Runtime.Register ("com/quadatro/utils/PreferenceManager", DoNotGenerateAcw=true)]
	public sealed class PreferenceManager : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/utils/PreferenceManager", typeof (PreferenceManager));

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
		/// The runtime wraps a Java PreferenceManager that the SDK hands over with this constructor; the type has
		/// no public constructor, so only the SDK makes them.
		/// </summary>
		internal PreferenceManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
