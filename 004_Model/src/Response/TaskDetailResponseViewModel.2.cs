using System;

namespace Model.Response
{
    /// <summary>
    /// One device taking part in a task. DeviceId is a string here even though device ids elsewhere
    /// are ints.
    /// </summary>
    public class TaskDetailResponseViewModel
    {
        /// <summary>
        /// 设备id
        /// </summary>
        public string DeviceId { get; set; }
        /// <summary>
        /// 设备备注
        /// </summary>
        public string DeviceMemo { get; set; }
        /// <summary>
        /// 设备微信id
        /// </summary>
        public string WxId { get; set; }
        /// <summary>
        /// 设备微信昵称
        /// </summary>
        public string MyNickName { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginTime { get; set; }
    }
}
