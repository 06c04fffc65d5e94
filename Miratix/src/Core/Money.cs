/*
 * Holds one money record as plain settable properties with no logic or validation: dates, amount,
 * fees, net, notes, stock code, dividend dates, broker and spare text fields. It derives from
 * Java.Lang.Object, so instances can pass through the Xamarin Java bridge.
 */
using System;
using Java.Lang;

namespace Miratix.Core
{
    public class Money : Java.Lang.Object
    {
        public Money()
        {
        }

        // Key ---------------
        public int ID { get; set; }

        // Date
        public DateTime Date { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        /// <summary>
        /// These text fields are not derived from Date, and nothing here keeps them in step with
        /// it.
        /// </summary>
        public string DateYear { get; set; }
        public string DateMonth { get; set; }
        public string DateYearMonth { get; set; }

        /// <summary>
        /// Amount, Fees and Net are text, so callers must parse them before doing arithmetic.
        /// </summary>
        public string Amount { get; set; }

        // Type
        public string Type { get; set; }

        public string Fees { get; set; }

        // Notes
        public string Notes { get; set; }

        public string Net { get; set; }

        // Shares
        public string StockCode { get; set; }

        // Dividends
        public DateTime DateDivA { get; set; }
        public DateTime DateDivB { get; set; }
        public DateTime DateDivC { get; set; }

        // Broker
        public string Broker { get; set; }
        public string Brokername { get; set; }

        public string ExtraC { get; set; }
        public string ExtraD { get; set; }
        public string ExtraE { get; set; }
        public string ExtraF { get; set; }
        public string ExtraG { get; set; }
        public string ExtraH { get; set; }
        public string ExtraI { get; set; }
    }


}
