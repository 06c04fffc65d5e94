/*
 * A plain record with an ID, a Date and twelve string slots. Every property is an unchecked
 * auto-property, so any slot may be null or empty. The class derives from Java.Lang.Object, so
 * Android APIs that take Java objects can accept it.
 */
using System;

namespace Miratix.Core
{
    /// <summary>
    /// Holds up to twelve broker names in fixed slots A to L (BrokerTable).
    /// </summary>
    public class Broker : Java.Lang.Object
    {
        public Broker()
        {
        }
        /// <summary>
        /// An ID of 0 is what makes SaveBroker insert a new row, and any other value makes it
        /// update.
        /// </summary>
        public int ID { get; set; }
        public DateTime Date { get; set; }
        public string BrokerA { get; set; }
        public string BrokerB { get; set; }
        public string BrokerC { get; set; }
        public string BrokerD { get; set; }
        public string BrokerE { get; set; }
        public string BrokerF { get; set; }
        public string BrokerG { get; set; }
        public string BrokerH { get; set; }
        public string BrokerI { get; set; }
        public string BrokerJ { get; set; }
        public string BrokerK { get; set; }
        public string BrokerL { get; set; }
    }
}
