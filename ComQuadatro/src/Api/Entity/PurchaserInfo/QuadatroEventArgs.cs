/*
 * Hands the purchaser info from the listener callback to event handlers; the value is fixed at
 * construction and only readable.
 */
using System;

namespace Com.Quadatro.Api.Entity.PurchaserInfo {	public class QuadatroEventArgs : EventArgs {

		public QuadatroEventArgs (AttributePurchaserInfoRes purchaserInfo)
		{
			this.purchaserInfo = purchaserInfo;
		}

		AttributePurchaserInfoRes purchaserInfo;
		public  AttributePurchaserInfoRes PurchaserInfo {
			get { return purchaserInfo; }
		}
	}

}
