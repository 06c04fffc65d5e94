/*
 * Carries the purchaser-info model of one update event; the constructor sets it once and
 * PurchaserInfo only reads it.
 */
using System;
using Com.Quadatro.Api.Entity.PurchaserInfo.Model;

namespace Com.Quadatro.Api.Entity.PurchaserInfo {
	public class PurchaserInfoUpdatedEventArgs : EventArgs {

		public PurchaserInfoUpdatedEventArgs (PurchaserInfoModel purchaserInfo)
		{
			this.purchaserInfo = purchaserInfo;
		}

		PurchaserInfoModel purchaserInfo;
		public PurchaserInfoModel PurchaserInfo {
			get { return purchaserInfo; }
		}
	}

}
