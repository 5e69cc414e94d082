/*
 * One sniffing run: its location, when it was added, how many data items and devices it covered,
 * and ImplementTime held as text.
 */
using System;

namespace Model.Response
{
    public class SnifferResponseViewModel
    {
        public string Location { get; set; }

        public DateTime AddTime { get; set; }

        public int DataCount { get; set; }

        public int DevicesCount { get; set; }

        public string ImplementTime { get; set; }
    }
}
