using System;

namespace Model.Response
{
    /// <summary>
    /// Task list row. AddTime is a preformatted string, so it cannot be sorted as a date.
    /// </summary>
    public class TaskWorkResponseViewModel
    {
        /// <summary>
        /// 任务编号
        /// </summary>
        public int Num { get; set; }
        /// <summary>
        /// 任务id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 任务类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 执行设备个数
        /// </summary>
        public int DetailCount { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }
    }
}
