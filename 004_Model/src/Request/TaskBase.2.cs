namespace Model.Request
{
    /// <summary>
    /// Base of task requests; the lower-case taskid is part of the wire name.
    /// </summary>
    public class TaskBase : RequestViewModelBase
    {
        public int taskid { get; set; }
    }
}
