using System;

namespace Miratix.Core
{
    /// <summary>
    /// One month's summary of closed trades (MonthlyTable); MonthNum and Number are stored in ExtraA and ExtraB.
    /// </summary>
    public class Monthly : Java.Lang.Object
    {
        public Monthly()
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
        public string MonthNum { get; set; }
        public int Number { get; set; }
    }
}
