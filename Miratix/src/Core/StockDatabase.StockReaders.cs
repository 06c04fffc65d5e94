/*
 * Turns the current row of a SqliteDataReader into one of five journal records: a position
 * summary, a full position with buy and sell slots, a broker list, a strategy list, or a
 * watch-list entry. Each private method reads named columns from a row the caller has already
 * advanced to. It copies text columns through ToString, converts the id and date columns, and
 * returns a new record without moving or closing the reader. Several records reuse spare generic
 * columns (ExtraA to ExtraG, the fourteenth sell slot, TypeA to TypeJ) for fields with other
 * names, so the pairings here are the only link between those columns and the record properties.
 * The methods share no state and can be called in any order, once per row.
 */
using System;
using System.Data.Common;
using Mono.Data.Sqlite;
using Android.Database;
using Android.Database.Sqlite;
using System.Security.Cryptography;
using Java.Interop;
using Miratix.Core;




namespace Miratix.Core{
	public partial class StockDatabase{
		/// <summary>
		/// Builds the lighter summary record: header dates, status, totals and names, plus only the
		/// first buy date. Text columns go through ToString, so a NULL column arrives as an empty
		/// string rather than null; a row with no Notes, for example, yields Notes equal to "".
		/// </summary>
		private StockList FromReaderStocklist(SqliteDataReader r)
		{
			var t = new StockList();
			// Convert.ToInt32 narrows the stored integer and throws OverflowException for an id
			// above Int32.MaxValue.
			t.ID = Convert.ToInt32(r["_id"]);
			t.Filename = r["Filename"].ToString ();
			t.Sign = r["Sign"].ToString ();
			t.Stockcode = r["Stockcode"].ToString ();
			t.Broker = r["Broker"].ToString ();

			// The DBNull check is needed because Convert.ToDateTime throws InvalidCastException on
			// DBNull. When the column is NULL the property keeps whatever the new record set it
			// to, while the string companions below still become empty strings.
			if (r["CreateDate"]!=System.DBNull.Value)
			{
				t.CreateDate = System.Convert.ToDateTime(r["CreateDate"]);
			}
			t.CreateDateString = r["CreateDateString"].ToString ();
			t.CreateDateYear = r["CreateDateYear"].ToString ();
			t.CreateDateMonth = r["CreateDateMonth"].ToString ();
			t.CreateDateYearMonth = r["CreateDateYearMonth"].ToString ();

			// ModifiedDate has no DBNull check, so every row passed here must carry a modification
			// date or the conversion throws.
			t.ModifiedDate =System.Convert.ToDateTime(r["ModifiedDate"]);
			t.ModifiedDateString = r["ModifiedDateString"].ToString ();
			t.ModifiedDateYear = r["ModifiedDateYear"].ToString ();
			t.ModifiedDateMonth = r["ModifiedDateMonth"].ToString ();
			t.ModifiedDateYearMonth = r["ModifiedDateYearMonth"].ToString ();

			if (r["ClosedDate"]!=System.DBNull.Value)
			{
				t.ClosedDate = System.Convert.ToDateTime(r["ClosedDate"]);
			}
			t.ClosedDateString = r["ClosedDateString"].ToString ();
			t.ClosedDateYear = r["ClosedDateYear"].ToString ();
			t.ClosedDateMonth = r["ClosedDateMonth"].ToString ();
			t.ClosedDateYearMonth = r["ClosedDateYearMonth"].ToString ();

			t.Notes = r["Notes"].ToString ();
			t.Openclose = r["Openclose"].ToString ();
			t.Strategy = r["Strategy"].ToString ();

			t.Gainlossstatus = r["Gainlossstatus"].ToString ();
			// Amounts and percentages are kept as strings. If a column holds a REAL, ToString
			// formats it with the current culture, so 12.5 can come back as "12,5" where the
			// decimal separator is a comma.
			t.Gainlossamount = r["Gainlossamount"].ToString ();
			t.Gainlossperc = r["Gainlossperc"].ToString ();
			t.Sharesonhand = r["Sharesonhand"].ToString ();
			t.Totalbuyave = r["Totalbuyave"].ToString ();
			t.Totalbuyamount = r["Totalbuyamount"].ToString ();
			t.Totalsellamount = r["Totalsellamount"].ToString ();
			t.Fees = r["Fees"].ToString ();

			t.Brokername = r["Brokername"].ToString ();
			t.Strategyname = r["Strategyname"].ToString ();


			// The generic ExtraA to ExtraD columns carry position size and page fields.
			// FromReaderStock uses the same four pairings, so a change to one mapping must be made
			// in both methods.
			t.Positionsize = r["ExtraA"].ToString ();
			t.Page = r["ExtraB"].ToString ();
			t.Pagecode = r["ExtraC"].ToString ();
			t.Pagenoedit = r["ExtraD"].ToString ();

			// Only the first buy slot's date is read for the summary, guarded against NULL like
			// the other optional dates.
			if (r["Buydate1"]!=System.DBNull.Value)
			{
				t.Buydate1 = System.Convert.ToDateTime(r["Buydate1"]);
			}
			return t;
		}


		/// <summary>
		/// Builds the full position record: header and totals, target and cut levels, ten buy slots
		/// and seven sell slots. Each slot holds a share count, price, average, optional date,
		/// notes, emo text and manual fee.
		/// </summary>
		private Stock FromReaderStock(SqliteDataReader r)
		{
			var t = new Stock();
			t.ID = Convert.ToInt32(r["_id"]);
			t.Filename = r["Filename"].ToString ();
			t.Broker = r["Broker"].ToString ();

			// Unlike FromReaderStocklist, this method converts CreateDate, ModifiedDate and
			// ClosedDate without a DBNull check. A NULL in any of them makes the conversion throw
			// and the row cannot be loaded.
			t.CreateDate =System.Convert.ToDateTime(r["CreateDate"]);
			t.CreateDateString = r["CreateDateString"].ToString ();
			t.CreateDateYear = r["CreateDateYear"].ToString ();
			t.CreateDateMonth = r["CreateDateMonth"].ToString ();
			t.CreateDateYearMonth = r["CreateDateYearMonth"].ToString ();

			t.ModifiedDate =System.Convert.ToDateTime(r["ModifiedDate"]);
			t.ModifiedDateString = r["ModifiedDateString"].ToString ();
			t.ModifiedDateYear = r["ModifiedDateYear"].ToString ();
			t.ModifiedDateMonth = r["ModifiedDateMonth"].ToString ();
			t.ModifiedDateYearMonth = r["ModifiedDateYearMonth"].ToString ();

			t.ClosedDate =System.Convert.ToDateTime(r["ClosedDate"]);
			t.ClosedDateString = r["ClosedDateString"].ToString ();
			t.ClosedDateYear = r["ClosedDateYear"].ToString ();
			t.ClosedDateMonth = r["ClosedDateMonth"].ToString ();
			t.ClosedDateYearMonth = r["ClosedDateYearMonth"].ToString ();

			t.Notes = r["Notes"].ToString ();
			t.Openclose = r["Openclose"].ToString ();
			t.Type = r["Type"].ToString ();
			t.Strategy = r["Strategy"].ToString ();

			t.Gainlossstatus = r["Gainlossstatus"].ToString ();
			t.Gainlossamount = r["Gainlossamount"].ToString ();
			t.Gainlossperc = r["Gainlossperc"].ToString ();
			t.Sharesbought = r["Sharesbought"].ToString ();
			t.Sharesonhand = r["Sharesonhand"].ToString ();
			t.Totalbuyave = r["Totalbuyave"].ToString ();
			t.Totalbuyamount = r["Totalbuyamount"].ToString ();
			t.Totalsellave = r["Totalsellave"].ToString ();
			t.Totalsellamount = r["Totalsellamount"].ToString ();
			t.Fees = r["Fees"].ToString ();

			t.Targetprice = r["Targetprice"].ToString ();
			t.Targetperc = r["Targetperc"].ToString ();
			t.Cutprice = r["Cutprice"].ToString ();
			t.Cutperc = r["Cutperc"].ToString ();

			t.Buyshare1 = r["Buyshare1"].ToString ();
			t.Buyprice1 = r["Buyprice1"].ToString ();
			t.Buyave1 = r["Buyave1"].ToString ();
			// Each slot's date is optional: a NULL leaves the record's date unchanged, while the
			// slot's text fields still read as empty strings. An unused slot therefore comes back
			// as empty strings plus the record's default date.
			if (r["Buydate1"]!=System.DBNull.Value)
			{
				t.Buydate1 = System.Convert.ToDateTime(r["Buydate1"]);
			}
			t.Buynotes1 = r["Buynotes1"].ToString ();
			t.Buyemo1 = r["Buyemo1"].ToString ();
			// Each buy slot's manual fee is stored in the Buyextraa column of the same index; for
			// example, Buyextraa3 feeds Buymanualfee3.
			t.Buymanualfee1 = r["Buyextraa1"].ToString ();

			t.Buyshare2 = r["Buyshare2"].ToString ();
			t.Buyprice2 = r["Buyprice2"].ToString ();
			t.Buyave2 = r["Buyave2"].ToString ();
			if (r["Buydate2"]!=System.DBNull.Value)
			{
				t.Buydate2 = System.Convert.ToDateTime(r["Buydate2"]);
			}
			t.Buynotes2 = r["Buynotes2"].ToString ();
			t.Buyemo2 = r["Buyemo2"].ToString ();
			t.Buymanualfee2 = r["Buyextraa2"].ToString ();

			t.Buyshare3 = r["Buyshare3"].ToString ();
			t.Buyprice3 = r["Buyprice3"].ToString ();
			t.Buyave3 = r["Buyave3"].ToString ();
			if (r["Buydate3"]!=System.DBNull.Value)
			{
				t.Buydate3 = System.Convert.ToDateTime(r["Buydate3"]);
			}
			t.Buynotes3 = r["Buynotes3"].ToString ();
			t.Buyemo3 = r["Buyemo3"].ToString ();
			t.Buymanualfee3 = r["Buyextraa3"].ToString ();

			t.Buyshare4 = r["Buyshare4"].ToString ();
			t.Buyprice4 = r["Buyprice4"].ToString ();
			t.Buyave4 = r["Buyave4"].ToString ();
			if (r["Buydate4"]!=System.DBNull.Value)
			{
				t.Buydate4 = System.Convert.ToDateTime(r["Buydate4"]);
			}
			t.Buynotes4 = r["Buynotes4"].ToString ();
			t.Buyemo4 = r["Buyemo4"].ToString ();
			t.Buymanualfee4 = r["Buyextraa4"].ToString ();

			t.Buyshare5 = r["Buyshare5"].ToString ();
			t.Buyprice5 = r["Buyprice5"].ToString ();
			t.Buyave5 = r["Buyave5"].ToString ();
			if (r["Buydate5"]!=System.DBNull.Value)
			{
				t.Buydate5 = System.Convert.ToDateTime(r["Buydate5"]);
			}
			t.Buynotes5 = r["Buynotes5"].ToString ();
			t.Buyemo5 = r["Buyemo5"].ToString ();
			t.Buymanualfee5 = r["Buyextraa5"].ToString ();

			t.Buyshare6 = r["Buyshare6"].ToString ();
			t.Buyprice6 = r["Buyprice6"].ToString ();
			t.Buyave6 = r["Buyave6"].ToString ();
			if (r["Buydate6"]!=System.DBNull.Value)
			{
				t.Buydate6 = System.Convert.ToDateTime(r["Buydate6"]);
			}
			t.Buynotes6 = r["Buynotes6"].ToString ();
			t.Buyemo6 = r["Buyemo6"].ToString ();
			t.Buymanualfee6 = r["Buyextraa6"].ToString ();

			t.Buyshare7 = r["Buyshare7"].ToString ();
			t.Buyprice7 = r["Buyprice7"].ToString ();
			t.Buyave7 = r["Buyave7"].ToString ();
			if (r["Buydate7"]!=System.DBNull.Value)
			{
				t.Buydate7 = System.Convert.ToDateTime(r["Buydate7"]);
			}
			t.Buynotes7 = r["Buynotes7"].ToString ();
			t.Buyemo7 = r["Buyemo7"].ToString ();
			t.Buymanualfee7 = r["Buyextraa7"].ToString ();

			t.Buyshare8 = r["Buyshare8"].ToString ();
			t.Buyprice8 = r["Buyprice8"].ToString ();
			t.Buyave8 = r["Buyave8"].ToString ();
			if (r["Buydate8"]!=System.DBNull.Value)
			{
				t.Buydate8 = System.Convert.ToDateTime(r["Buydate8"]);
			}
			t.Buynotes8 = r["Buynotes8"].ToString ();
			t.Buyemo8 = r["Buyemo8"].ToString ();
			t.Buymanualfee8 = r["Buyextraa8"].ToString ();

			t.Buyshare9 = r["Buyshare9"].ToString ();
			t.Buyprice9 = r["Buyprice9"].ToString ();
			t.Buyave9 = r["Buyave9"].ToString ();
			if (r["Buydate9"]!=System.DBNull.Value)
			{
				t.Buydate9 = System.Convert.ToDateTime(r["Buydate9"]);
			}
			t.Buynotes9 = r["Buynotes9"].ToString ();
			t.Buyemo9 = r["Buyemo9"].ToString ();
			t.Buymanualfee9 = r["Buyextraa9"].ToString ();

			t.Buyshare10 = r["Buyshare10"].ToString ();
			t.Buyprice10 = r["Buyprice10"].ToString ();
			t.Buyave10 = r["Buyave10"].ToString ();
			if (r["Buydate10"]!=System.DBNull.Value)
			{
				t.Buydate10 = System.Convert.ToDateTime(r["Buydate10"]);
			}
			t.Buynotes10 = r["Buynotes10"].ToString ();
			t.Buyemo10 = r["Buyemo10"].ToString ();
			t.Buymanualfee10 = r["Buyextraa10"].ToString ();

			// Sell slots follow the buy layout, with Sellextraa holding the manual fee; only slots
			// 1 to 7 are mapped here.
			t.Sellshare1 = r["Sellshare1"].ToString ();
			t.Sellprice1 = r["Sellprice1"].ToString ();
			t.Sellave1 = r["Sellave1"].ToString ();
			if (r["Selldate1"]!=System.DBNull.Value)
			{
				t.Selldate1 = System.Convert.ToDateTime(r["Selldate1"]);
			}
			t.Sellnotes1 = r["Sellnotes1"].ToString ();
			t.Sellemo1 = r["Sellemo1"].ToString ();
			t.Sellmanualfee1 = r["Sellextraa1"].ToString ();

			t.Sellshare2 = r["Sellshare2"].ToString ();
			t.Sellprice2 = r["Sellprice2"].ToString ();
			t.Sellave2 = r["Sellave2"].ToString ();
			if (r["Selldate2"]!=System.DBNull.Value)
			{
				t.Selldate2 = System.Convert.ToDateTime(r["Selldate2"]);
			}
			t.Sellnotes2 = r["Sellnotes2"].ToString ();
			t.Sellemo2 = r["Sellemo2"].ToString ();
			t.Sellmanualfee2 = r["Sellextraa2"].ToString ();

			t.Sellshare3 = r["Sellshare3"].ToString ();
			t.Sellprice3 = r["Sellprice3"].ToString ();
			t.Sellave3 = r["Sellave3"].ToString ();
			if (r["Selldate3"]!=System.DBNull.Value)
			{
				t.Selldate3 = System.Convert.ToDateTime(r["Selldate3"]);
			}
			t.Sellnotes3 = r["Sellnotes3"].ToString ();
			t.Sellemo3 = r["Sellemo3"].ToString ();
			t.Sellmanualfee3 = r["Sellextraa3"].ToString ();

			t.Sellshare4 = r["Sellshare4"].ToString ();
			t.Sellprice4 = r["Sellprice4"].ToString ();
			t.Sellave4 = r["Sellave4"].ToString ();
			if (r["Selldate4"]!=System.DBNull.Value)
			{
				t.Selldate4 = System.Convert.ToDateTime(r["Selldate4"]);
			}
			t.Sellnotes4 = r["Sellnotes4"].ToString ();
			t.Sellemo4 = r["Sellemo4"].ToString ();
			t.Sellmanualfee4 = r["Sellextraa4"].ToString ();

			t.Sellshare5 = r["Sellshare5"].ToString ();
			t.Sellprice5 = r["Sellprice5"].ToString ();
			t.Sellave5 = r["Sellave5"].ToString ();
			if (r["Selldate5"]!=System.DBNull.Value)
			{
				t.Selldate5 = System.Convert.ToDateTime(r["Selldate5"]);
			}
			t.Sellnotes5 = r["Sellnotes5"].ToString ();
			t.Sellemo5 = r["Sellemo5"].ToString ();
			t.Sellmanualfee5 = r["Sellextraa5"].ToString ();

			t.Sellshare6 = r["Sellshare6"].ToString ();
			t.Sellprice6 = r["Sellprice6"].ToString ();
			t.Sellave6 = r["Sellave6"].ToString ();
			if (r["Selldate6"]!=System.DBNull.Value)
			{
				t.Selldate6 = System.Convert.ToDateTime(r["Selldate6"]);
			}
			t.Sellnotes6 = r["Sellnotes6"].ToString ();
			t.Sellemo6 = r["Sellemo6"].ToString ();
			t.Sellmanualfee6 = r["Sellextraa6"].ToString ();

			t.Sellshare7 = r["Sellshare7"].ToString ();
			t.Sellprice7 = r["Sellprice7"].ToString ();
			t.Sellave7 = r["Sellave7"].ToString ();
			if (r["Selldate7"]!=System.DBNull.Value)
			{
				t.Selldate7 = System.Convert.ToDateTime(r["Selldate7"]);
			}
			t.Sellnotes7 = r["Sellnotes7"].ToString ();
			t.Sellemo7 = r["Sellemo7"].ToString ();
			t.Sellmanualfee7 = r["Sellextraa7"].ToString ();

			t.Brokername = r["Brokername"].ToString ();
			t.Strategyname = r["Strategyname"].ToString ();
			t.Positionsize = r["ExtraA"].ToString ();
			t.Page = r["ExtraB"].ToString ();
			t.Pagecode = r["ExtraC"].ToString ();
			t.Pagenoedit = r["ExtraD"].ToString ();

			// ExtraE to ExtraG hold a zeroth buy summary: share count, net amount and average
			// price.
			t.Buyshare0 = r["ExtraE"].ToString ();
			t.Buynetamount0 = r["ExtraF"].ToString ();
			t.Buyaveprice0 = r["ExtraG"].ToString ();


			// The fourteenth sell slot's columns, plus Sellextrab13, carry the zeroth totals
			// instead of a sale. Selldate14 is read with ToString rather than Convert.ToDateTime,
			// so Comm0 gets the stored value as text, and a NULL there becomes an empty string
			// instead of throwing.
			t.Sharesonhand0 = r["Sellshare14"].ToString ();
			t.Sellnetamount0 = r["Sellprice14"].ToString ();
			t.Fees0 = r["Sellave14"].ToString ();
			t.Comm0 = r["Selldate14"].ToString ();
			t.Vat0= r["Sellnotes14"].ToString ();
			t.Pse0 = r["Sellemo14"].ToString ();
			t.Sccp0 = r["Sellextraa14"].ToString ();
			t.Sales0 = r["Sellextrab14"].ToString ();
			t.Orders0 = r["Sellextrab13"].ToString ();
			return t;
		}

		/// <summary>
		/// Copies a broker list row. The Date column is converted without a DBNull check, so it
		/// must not be NULL, and the twelve BrokerA to BrokerL columns become strings, empty where
		/// NULL.
		/// </summary>
		private Broker FromReaderBroker(SqliteDataReader r)
		{
			var t = new Broker();
			t.ID = Convert.ToInt32(r["_id"]);
			t.Date = Convert.ToDateTime(r["Date"]);
			t.BrokerA = r["BrokerA"].ToString ();
			t.BrokerB = r["BrokerB"].ToString ();
			t.BrokerC = r["BrokerC"].ToString ();
			t.BrokerD = r["BrokerD"].ToString ();
			t.BrokerE = r["BrokerE"].ToString ();
			t.BrokerF = r["BrokerF"].ToString ();
			t.BrokerG = r["BrokerG"].ToString ();
			t.BrokerH = r["BrokerH"].ToString ();
			t.BrokerI = r["BrokerI"].ToString ();
			t.BrokerJ = r["BrokerJ"].ToString ();
			t.BrokerK = r["BrokerK"].ToString ();
			t.BrokerL = r["BrokerL"].ToString ();
			return t;
		}

		/// <summary>
		/// Reads a watch-list entry from generic columns. Date is taken as text into Priority
		/// rather than parsed as a date, so a NULL gives an empty string. TypeA to TypeJ map in
		/// order to code, strategy, strategy name, notes, target price and percent, cut price and
		/// percent, and a first buy share count and price.
		/// </summary>
		private Watch FromReaderType(SqliteDataReader r)
		{
			var t = new Watch();
			t.ID = Convert.ToInt32(r["_id"]);
			t.Priority = r["Date"].ToString ();
			t.Stockode = r["TypeA"].ToString ();
			t.Strategy = r["TypeB"].ToString ();
			t.Strategyname = r["TypeC"].ToString ();
			t.Notes = r["TypeD"].ToString ();
			t.Targetprice = r["TypeE"].ToString ();
			t.Targetperc = r["TypeF"].ToString ();
			t.Cutprice = r["TypeG"].ToString ();
			t.Cutperc = r["TypeH"].ToString ();
			t.Buyshare1 = r["TypeI"].ToString ();
			t.Buyprice1 = r["TypeJ"].ToString ();
			return t;
		}

		/// <summary>
		/// Same shape as FromReaderBroker but with twenty slots, StrategyA to StrategyT. Date is
		/// again converted without a DBNull check, so a NULL there throws InvalidCastException.
		/// </summary>
		private Strategy FromReaderStrategy(SqliteDataReader r)
		{
			var t = new Strategy();
			t.ID = Convert.ToInt32(r["_id"]);
			t.Date = Convert.ToDateTime(r["Date"]);
			t.StrategyA = r["StrategyA"].ToString ();
			t.StrategyB = r["StrategyB"].ToString ();
			t.StrategyC = r["StrategyC"].ToString ();
			t.StrategyD = r["StrategyD"].ToString ();
			t.StrategyE = r["StrategyE"].ToString ();
			t.StrategyF = r["StrategyF"].ToString ();
			t.StrategyG = r["StrategyG"].ToString ();
			t.StrategyH = r["StrategyH"].ToString ();
			t.StrategyI = r["StrategyI"].ToString ();
			t.StrategyJ = r["StrategyJ"].ToString ();
			t.StrategyK = r["StrategyK"].ToString ();
			t.StrategyL = r["StrategyL"].ToString ();
			t.StrategyM = r["StrategyM"].ToString ();
			t.StrategyN = r["StrategyN"].ToString ();
			t.StrategyO = r["StrategyO"].ToString ();
			t.StrategyP = r["StrategyP"].ToString ();
			t.StrategyQ = r["StrategyQ"].ToString ();
			t.StrategyR = r["StrategyR"].ToString ();
			t.StrategyS = r["StrategyS"].ToString ();
			t.StrategyT = r["StrategyT"].ToString ();
			return t;
		}
	}
}
