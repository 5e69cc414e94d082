/*
 * Progress of a task as a target count, the count done so far and a Status code. For example,
 * TargetCount 200 with ActualCount 50 means 50 of 200, a quarter done.
 */
namespace Model.Response
{
    public class TaskDetailProcessResponseViewModel
    {
        /// <summary>
        /// 任务总量
        /// </summary>
        public int TargetCount { get; set; }
        /// <summary>
        /// 完成量
        /// </summary>
        public int ActualCount { get; set; }
        /// <summary>
        /// 输送状态
        /// </summary>
        public int Status { get; set; }
    }
}
