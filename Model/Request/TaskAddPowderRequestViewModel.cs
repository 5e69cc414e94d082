/*
 * Input for a task that works through an imported number list (ImportNumberName) with the listed
 * accounts. DailyAdd gives the count per day, MinimumTime the least gap between attempts, and
 * DailyTimeS/DailyTimeE bound the daily window as strings. The lists are not created here and stay
 * null until set.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class TaskAddPowderRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 导入号码名称
        /// </summary>
        public string ImportNumberName { get; set; }

        /// <summary>
        /// 微信列表
        /// </summary>
        public List<AddPowderRequestViewModel> MyWxs { get; set; }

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
