/*
 * Bridges a Java listener to .NET events. Each DidReceiveUpdatedPurchaserInfo callback wraps the
 * received model in PurchaserInfoUpdatedEventArgs and raises Handler with the sender that was
 * stored at construction.
 */
using System;
using Android.Runtime;

namespace Com.Quadatro.Api.Entity.PurchaserInfo {
	[global::Android.Runtime.Register ("mono/com/quadatro/api/entity/purchaserInfo/OnPurchaserInfoUpdatedListenerImplementor")]
	internal sealed class IOnPurchaserInfoUpdatedListenerImplementor : global::Java.Lang.Object, IOnPurchaserInfoUpdatedListener {
		public EventHandler<PurchaserInfoUpdatedEventArgs> Handler;
		object sender;

		internal static bool __IsEmpty (IOnPurchaserInfoUpdatedListenerImplementor value)
		{
			return value.Handler == null;
		}

		/// <summary>
		/// The Java object is made in two steps, allocation under the no-argument signature and
		/// then its constructor run on Handle, and this peer takes ownership of the local
		/// reference.
		/// </summary>
		public IOnPurchaserInfoUpdatedListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/quadatro/api/entity/purchaserInfo/OnPurchaserInfoUpdatedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public void DidReceiveUpdatedPurchaserInfo (global::Com.Quadatro.Api.Entity.PurchaserInfo.Model.PurchaserInfoModel purchaserInfo)
		{
			// Reading the delegate into a local once means a handler removed between the null
			// check and the call cannot make the invocation null.
			var handler = Handler;
			if (handler != null)
				handler (sender, new PurchaserInfoUpdatedEventArgs (purchaserInfo));
		}
	}
}
