namespace Model.Request
{
    /// <summary>
    /// 任务-机器人任务
    /// </summary>
    public class TaskRobotRequestViewModel : TaskBase
    {
        /// <summary>
        /// 机器人任务实体
        /// </summary>
        public TaskRobotModel TaskContent { get; set; }
    }

    /// <summary>
    /// 机器人任务明细
    /// </summary>
    public class TaskRobotModel
    {
        /// <summary>
        /// ApiKey
        /// </summary>
        public string ApiKey { get; set; }

        /// <summary>
        /// 秘Key
        /// </summary>
        public string SecretKey { get; set; }
    }
}
