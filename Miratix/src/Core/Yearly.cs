using System;

namespace Miratix.Core
{
    /// <summary>
    /// One year's summary of closed trades (YearlyTable); Number is stored in ExtraA.
    /// </summary>
    public class Yearly : Java.Lang.Object
    {
        public Yearly()
        {
        }
        public int ID { get; set; }
        public DateTime Date { get; set; }
        public string Year { get; set; }
        public string Month { get; set; }
        public string NetProfit { get; set; }
        public string NetGain { get; set; }
        public string NetLoss { get; set; }
        public string Wins { get; set; }
        public string Loss { get; set; }
        public string Trades { get; set; }
        public string Winrate { get; set; }
        public int Number { get; set; }
    }
}
