namespace Model.Request
{
    /// <summary>
    /// 任务-重点赞任务
    /// </summary>
    public class TaskPriaseRequestViewModel: TaskBase
    {
        /// <summary>
        /// 点赞任务实体
        /// </summary>
        public TaskPriaseModel TaskContent { get; set; }
    }

    /// <summary>
    /// 朋友点赞任务明细
    /// </summary>
    public class TaskPriaseModel
    {
        /// <summary>
        /// 点赞数
        /// </summary>
        public int PraiseCount { get; set; }
    }
}
