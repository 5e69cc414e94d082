namespace Model.Request
{
    /// <summary>
    /// Controls one device's part in a task; Status is the operation code listed below.
    /// </summary>
    public class BackTaskRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 任务id
        /// </summary>
        public int TaskId { get; set; }
        /// <summary>
        /// 执行设备
        /// </summary>
        public string Imei { get; set; }
        /// <summary>
        /// 操作标识（1. 继续 2. 暂定 3. 结束）
        /// </summary>
        public int Status { get; set; }
    }
}
