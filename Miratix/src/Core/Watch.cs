using System;

namespace Miratix.Core
{
    /// <summary>
    /// One watch-list entry, stored in TypeTable: Priority in Date and the rest in TypeA to TypeJ.
    /// </summary>
    public class Watch : Java.Lang.Object
    {
        public Watch()
        {
        }
        public int ID { get; set; }
        public string Priority { get; set; }
        public string Stockode { get; set; }
        public string Strategy { get; set; }
        public string Strategyname { get; set; }
        public string Notes { get; set; }
        public string Targetprice { get; set; }
        public string Targetperc { get; set; }
        public string Cutprice { get; set; }
        public string Cutperc { get; set; }
        public string Buyshare1 { get; set; }
        public string Buyprice1 { get; set; }
    }
}
