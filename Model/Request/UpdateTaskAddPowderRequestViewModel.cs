/*
 * The update form of TaskAddPowderRequestViewModel. TaskAPId selects the existing task, and the
 * daily count, minimum interval, window strings and greeting list carry its new settings. The
 * account list and number-list name are not part of this request.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class UpdateTaskAddPowderRequestViewModel  : RequestViewModelBase
    {
        /// <summary>
        /// 导入号码Id
        /// </summary>
        public int TaskAPId { get; set; }

        /// <summary>
        /// 每日导流个数
        /// </summary>
        public int DailyAdd { get; set; }

        /// <summary>
        /// 最低间隔时间
        /// </summary>
        public int MinimumTime { get; set; }

        /// <summary>
        /// 任务执行时间范围开始时间
        /// </summary>
        public string DailyTimeS { get; set; }

        /// <summary>
        /// 任务执行时间范围结束时间
        /// </summary>
        public string DailyTimeE { get; set; }


        /// <summary>
        /// 打招呼内容(有多条就随机)
        /// </summary>
        public List<string> SayHello { get; set; }
    }
}
