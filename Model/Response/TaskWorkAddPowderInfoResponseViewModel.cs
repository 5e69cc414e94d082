/*
 * Settings of a task: device and data counts, a daily amount, a minimum time, a daily window given
 * as two strings, and a list of SayHello entries, each an id with its text.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class TaskWorkAddPowderInfoResponseViewModel
    {
        /// <summary>
        /// The counts are decimal, so dividing them keeps the fraction. For example, 100 / 3 gives
        /// 33.33… and not 33 as int division would.
        /// </summary>
        public decimal DevicesCount { get; set; }

        public decimal DataCount { get; set; }

        public decimal DailyAdd { get; set; }

        public int MinimumTime { get; set; }

        public string DailyTimeS { get; set; }

        public string DailyTimeE { get; set; }

        public List<SayHelloResponseViewModel> SayHellos { get; set; }
    }

    public class SayHelloResponseViewModel
    {
        public int Id { get; set; }

        public string Content { get; set; }
    }
}
