/*
 * Holds one stock entry as a flat set of settable properties. Dates are kept both as DateTime
 * values and as text pieces for year, month and year-month. Amounts, shares, prices and
 * percentages are kept as strings. Manager's list getters return these rows.
 */
using System;

namespace Miratix.Core
{
	/// <summary>
	/// Deriving from Java.Lang.Object lets an instance be handed to Android APIs that take a Java
	/// object.
	/// </summary>
	public class StockList : Java.Lang.Object
	{

		public StockList()
		{
		}

		public int ID { get; set; }
		public string Filename { get; set; }
		public string Sign { get; set; }
		public string Stockcode { get; set; }
		/// <summary>
		/// The string forms beside each date are separate properties. Nothing here derives them
		/// from the DateTime, so whoever fills the row must keep them in step.
		/// </summary>
		public DateTime CreateDate { get; set; }
		public string CreateDateString { get; set; }
		public string CreateDateYear { get; set; }
		public string CreateDateMonth { get; set; }
		public string CreateDateYearMonth { get; set; }
		public DateTime ModifiedDate { get; set; }
		/// <summary>
		/// An unset date keeps DateTime's default, its minimum value.
		/// </summary>
		public DateTime ClosedDate { get; set; }
		public string ModifiedDateString { get; set; }
		public string ModifiedDateYear { get; set; }
		public string ModifiedDateMonth { get; set; }
		public string ModifiedDateYearMonth { get; set; }
		public string ClosedDateString { get; set; }
		public string ClosedDateYear { get; set; }
		public string ClosedDateMonth { get; set; }
		public string ClosedDateYearMonth { get; set; }
		public string Broker { get; set; }
		public string Notes { get; set; }
		public string Openclose { get; set; }
		public string Type { get; set; }
		public string Strategy { get; set; }
		public string Gainlossstatus { get; set; }
		/// <summary>
		/// Numeric values are strings, so they must be parsed before any arithmetic.
		/// </summary>
		public string Gainlossamount { get; set; }
		public string Gainlossperc { get; set; }
		public string Sharesbought { get; set; }
		public string Sharesonhand { get; set; }
		public string Totalbuyave { get; set; }
		public string Totalbuyamount { get; set; }
		public string Positionsize { get; set; }
		public string Totalsellave { get; set; }
		public string Totalsellamount { get; set; }
		public string Fees { get; set; }
		public string Targetprice { get; set; }
		public string Targetperc { get; set; }
		public string Cutprice { get; set; }
		public string Cutperc { get; set; }
		public string Strategyname { get; set; }
		public string Brokername { get; set; }
		public string Page { get; set; }
		public string Pagecode { get; set; }
		public string Pagenoedit { get; set; }
		public string Buyshare0 { get; set; }
		public string Buynetamount0 { get; set; }
		public string Buyaveprice0 { get; set; }
		public string Fees0 { get; set; }
		public string Comm0 { get; set; }
		public string Vat0 { get; set; }
		public string Pse0 { get; set; }	
		public string Sccp0 { get; set; }
		public string Sales0 { get; set; }
		public DateTime Buydate1 { get; set; }	
	}
}
