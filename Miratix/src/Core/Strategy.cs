/*
 * Holds a dated record with twenty string slots, StrategyA through StrategyT, each set on its own.
 */
using System;

namespace Miratix.Core
{
    /// <summary>
    /// As a Java.Lang.Object subclass, an instance can be passed to Android calls that expect a
    /// Java object.
    /// </summary>
    public class Strategy : Java.Lang.Object
    {
        public Strategy()
        {
        }
        public int ID { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// An unset slot stays null.
        /// </summary>
        public string StrategyA { get; set; }
        public string StrategyB { get; set; }
        public string StrategyC { get; set; }
        public string StrategyD { get; set; }
        public string StrategyE { get; set; }
        public string StrategyF { get; set; }
        public string StrategyG { get; set; }
        public string StrategyH { get; set; }
        public string StrategyI { get; set; }
        public string StrategyJ { get; set; }
        public string StrategyK { get; set; }
        public string StrategyL { get; set; }
        public string StrategyM { get; set; }
        public string StrategyN { get; set; }
        public string StrategyO { get; set; }
        public string StrategyP { get; set; }
        public string StrategyQ { get; set; }
        public string StrategyR { get; set; }
        public string StrategyS { get; set; }
        public string StrategyT { get; set; }
    }
}
