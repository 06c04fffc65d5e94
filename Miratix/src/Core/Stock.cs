/*
 * Holds one stock record as a flat set of settable properties with no logic of its own. The
 * properties cover identity and file details, dates for when the record was created, modified and
 * closed, broker and strategy labels, totals and targets, a slot-0 group, ten numbered buy slots
 * and seven numbered sell slots. Callers fill and read it one property at a time, and nothing here
 * computes, validates or links one value to another. Most amounts are kept as strings, so any
 * arithmetic depends on code outside the class parsing them.
 */
using Android.Content;
using Android.OS;
using System;

namespace Miratix.Core
{
    /// <summary>
    /// Deriving from Java.Lang.Object makes each instance a Java peer object, so it can be handed
    /// to Android APIs that take a Java object rather than a plain .NET one.
    /// </summary>
    public class Stock : Java.Lang.Object
    {
        /// <summary>
        /// Sets nothing, so a new instance has null for every string, 0 for ID and
        /// DateTime.MinValue for every DateTime until a caller assigns them.
        /// </summary>
        public Stock()
        {

        }
        /// <summary>
        /// Plain int with no uniqueness or range check here, and an unset record reads as 0.
        /// </summary>
        public int ID { get; set; }
        public string Filename { get; set; }
        public string Sign { get; set; }
        public string Stockcode { get; set; }
        /// <summary>
        /// The DateTime and its string, year, month and year-month forms below are separate
        /// properties. Setting CreateDate does not update CreateDateString or the others, so a
        /// caller that changes one must set the rest itself if they are to agree.
        /// </summary>
        public DateTime CreateDate { get; set; }
        public string CreateDateString { get; set; }
        public string CreateDateYear { get; set; }
        public string CreateDateMonth { get; set; }
        public string CreateDateYearMonth { get; set; }
        public DateTime ModifiedDate { get; set; }
        /// <summary>
        /// Sits among the modified-date properties, but its string forms are the ClosedDate
        /// properties further down. As a non-nullable DateTime it has no null state, and when left
        /// unset it reads as DateTime.MinValue, the only default the class gives it.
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
        /// Gain and loss values, share counts, averages, totals, fees, targets and cut levels are
        /// all strings. An empty or non-numeric value is stored as it is, and parsing and
        /// formatting happen wherever these are read or written.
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
        /// <summary>
        /// Page, Pagecode and Pagenoedit are free strings, and the class attaches no meaning or
        /// check to them.
        /// </summary>
        public string Page { get; set; }
        public string Pagecode { get; set; }
        public string Pagenoedit { get; set; }
        /// <summary>
        /// The properties ending in 0 form one group with no date, notes or per-slot price of its
        /// own, unlike the numbered buy and sell slots that follow.
        /// </summary>
        public string Buyshare0 { get; set; }
        public string Sharesonhand0 { get; set; }
        public string Buynetamount0 { get; set; }
        public string Sellnetamount0 { get; set; }
        public string Buyaveprice0 { get; set; }
        public string Fees0 { get; set; }
        public string Comm0 { get; set; }
        public string Vat0 { get; set; }
        public string Pse0 { get; set; }
        public string Sccp0 { get; set; }
        public string Sales0 { get; set; }
        public string Orders0 { get; set; }
        /// <summary>
        /// Each buy slot N from 1 to 10 repeats the same seven properties: share, price, ave, date,
        /// notes, emo and manualfee, all strings except the date. There is no collection or count,
        /// so code that handles slot N must reach its properties by name, and an eleventh slot
        /// would need seven new properties.
        /// </summary>
        public string Buyshare1 { get; set; }
        public string Buyprice1 { get; set; }
        public string Buyave1 { get; set; }
        /// <summary>
        /// Like every slot date, this defaults to DateTime.MinValue, so an unused slot cannot be
        /// told from a used one by a null date.
        /// </summary>
        public DateTime Buydate1 { get; set; }
        public string Buynotes1 { get; set; }
        public string Buyemo1 { get; set; }
        public string Buymanualfee1 { get; set; }
        public string Buyshare2 { get; set; }
        public string Buyprice2 { get; set; }
        public string Buyave2 { get; set; }
        public DateTime Buydate2 { get; set; }
        public string Buynotes2 { get; set; }
        public string Buyemo2 { get; set; }
        public string Buymanualfee2 { get; set; }
        public string Buyshare3 { get; set; }
        public string Buyprice3 { get; set; }
        public string Buyave3 { get; set; }
        public DateTime Buydate3 { get; set; }
        public string Buynotes3 { get; set; }
        public string Buyemo3 { get; set; }
        public string Buymanualfee3 { get; set; }
        public string Buyshare4 { get; set; }
        public string Buyprice4 { get; set; }
        public string Buyave4 { get; set; }
        public DateTime Buydate4 { get; set; }
        public string Buynotes4 { get; set; }
        public string Buyemo4 { get; set; }
        public string Buymanualfee4 { get; set; }
        public string Buyshare5 { get; set; }
        public string Buyprice5 { get; set; }
        public string Buyave5 { get; set; }
        public DateTime Buydate5 { get; set; }
        public string Buynotes5 { get; set; }
        public string Buyemo5 { get; set; }
        public string Buymanualfee5 { get; set; }
        public string Buyshare6 { get; set; }
        public string Buyprice6 { get; set; }
        public string Buyave6 { get; set; }
        public DateTime Buydate6 { get; set; }
        public string Buynotes6 { get; set; }
        public string Buyemo6 { get; set; }
        public string Buymanualfee6 { get; set; }
        public string Buyshare7 { get; set; }
        public string Buyprice7 { get; set; }
        public string Buyave7 { get; set; }
        public DateTime Buydate7 { get; set; }
        public string Buynotes7 { get; set; }
        public string Buyemo7 { get; set; }
        public string Buymanualfee7 { get; set; }
        public string Buyshare8 { get; set; }
        public string Buyprice8 { get; set; }
        public string Buyave8 { get; set; }
        public DateTime Buydate8 { get; set; }
        public string Buynotes8 { get; set; }
        public string Buyemo8 { get; set; }
        public string Buymanualfee8 { get; set; }
        public string Buyshare9 { get; set; }
        public string Buyprice9 { get; set; }
        public string Buyave9 { get; set; }
        public DateTime Buydate9 { get; set; }
        public string Buynotes9 { get; set; }
        public string Buyemo9 { get; set; }
        public string Buymanualfee9 { get; set; }
        /// <summary>
        /// Last buy slot. There are ten buy slots but only seven sell slots, so any code that walks
        /// both series needs a separate upper bound for each.
        /// </summary>
        public string Buyshare10 { get; set; }
        public string Buyprice10 { get; set; }
        public string Buyave10 { get; set; }
        public DateTime Buydate10 { get; set; }
        public string Buynotes10 { get; set; }
        public string Buyemo10 { get; set; }
        public string Buymanualfee10 { get; set; }
        /// <summary>
        /// Sell slots 1 to 7 mirror the buy slot layout property for property, with Sell in place
        /// of Buy.
        /// </summary>
        public string Sellshare1 { get; set; }
        public string Sellprice1 { get; set; }
        public string Sellave1 { get; set; }
        public DateTime Selldate1 { get; set; }
        public string Sellnotes1 { get; set; }
        public string Sellemo1 { get; set; }
        public string Sellmanualfee1 { get; set; }
        public string Sellshare2 { get; set; }
        public string Sellprice2 { get; set; }
        public string Sellave2 { get; set; }
        public DateTime Selldate2 { get; set; }
        public string Sellnotes2 { get; set; }
        public string Sellemo2 { get; set; }
        public string Sellmanualfee2 { get; set; }
        public string Sellshare3 { get; set; }
        public string Sellprice3 { get; set; }
        public string Sellave3 { get; set; }
        public DateTime Selldate3 { get; set; }
        public string Sellnotes3 { get; set; }
        public string Sellemo3 { get; set; }
        public string Sellmanualfee3 { get; set; }
        public string Sellshare4 { get; set; }
        public string Sellprice4 { get; set; }
        public string Sellave4 { get; set; }
        public DateTime Selldate4 { get; set; }
        public string Sellnotes4 { get; set; }
        public string Sellemo4 { get; set; }
        public string Sellmanualfee4 { get; set; }
        public string Sellshare5 { get; set; }
        public string Sellprice5 { get; set; }
        public string Sellave5 { get; set; }
        public DateTime Selldate5 { get; set; }
        public string Sellnotes5 { get; set; }
        public string Sellemo5 { get; set; }
        public string Sellmanualfee5 { get; set; }
        public string Sellshare6 { get; set; }
        public string Sellprice6 { get; set; }
        public string Sellave6 { get; set; }
        public DateTime Selldate6 { get; set; }
        public string Sellnotes6 { get; set; }
        public string Sellemo6 { get; set; }
        public string Sellmanualfee6 { get; set; }
        public string Sellshare7 { get; set; }
        public string Sellprice7 { get; set; }
        public string Sellave7 { get; set; }
        public DateTime Selldate7 { get; set; }
        public string Sellnotes7 { get; set; }
        public string Sellemo7 { get; set; }
        /// <summary>
        /// Final property of the seventh and last sell slot, so a record has room for at most seven
        /// separate sell entries.
        /// </summary>
        public string Sellmanualfee7 { get; set; }
    }
}
