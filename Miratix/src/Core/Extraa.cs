/*
 * Holds one purchase as strings plus two DateTime values. No property is checked or converted, so
 * any mapping from the billing purchase happens in the code that fills the object.
 */
using System;

namespace Miratix.Core
{
    /// <summary>
    /// The Pro purchase record (JTable), copied from the billing library's purchase.
    /// </summary>
    public class Extraa : Java.Lang.Object
    {
        public Extraa()
        {
        }
        public int ID { get; set; }
        public DateTime Date { get; set; }
        public string Otorenw { get; set; }
        public string Konsampstayt { get; set; }
        public string Urderaydi { get; set; }
        public string Isaknolej { get; set; }
        public string Pelowd { get; set; }
        public string Pradakaydi { get; set; }
        public string Tuken { get; set; }
        public string Isteyt { get; set; }
        /// <summary>
        /// Both dates stay DateTime.MinValue if never assigned.
        /// </summary>
        public DateTime Deytyutisi { get; set; }
        public DateTime Deytlokkal { get; set; }
    }
}
