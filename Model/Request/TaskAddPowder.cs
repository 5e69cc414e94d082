using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 任务-导流任务
    /// </summary>
    public class TaskAddPowder : TaskBase
    {
        /// <summary>
        /// 任务明细集合
        /// </summary>
        public List<AddPowderDetails> TaskContent { get; set; }

    }

    /// <summary>
    /// 导流任务明细
    /// </summary>
    public class AddPowderDetails
    {
        /// <summary>
        /// 设备Imei
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 导流微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 导流微信昵称
        /// </summary>
        public string MyNickName { get; set; }

        /// <summary>
        /// 导流目标
        /// </summary>
        public List<string> ImportNumber { get; set; }

        /// <summary>
        /// 时间间隔
        /// </summary>
        public int MinimumTime { get; set; }

        /// <summary>
        /// 打招呼内容
        /// </summary>
        public string SayHello { get; set; }
    }
}
