using System;

namespace Miratix.Core
{
    /// <summary>
    /// One notepad entry (HTable); Body, Color and Pin are stored in ExtraA to ExtraC.
    /// </summary>
    public class Note : Java.Lang.Object
    {
        public Note()
        {
        }
        public int ID { get; set; }
        public string Name { get; set; }
        public string Body { get; set; }
        public DateTime Date { get; set; }
        public string Color { get; set; }
        public string Pin { get; set; }
    }
}
