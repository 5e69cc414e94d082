/*
 * Base for task requests, adding only the integer taskid to RequestViewModelBase.
 */
namespace Model.Request
{
    /// <summary>
    /// 任务基类
    /// </summary>
    public class TaskBase : RequestViewModelBase
    {
        public int taskid { get; set; }
    }
}
