/*
 * A quick-message task: TaskContentRequestViewModel adds one TaskContentModel to TaskBase's
 * taskid. The model names the device, sending account and friend, and holds the timing integers
 * Pos, MsgInterval and FriendInterval. It also carries TaskAPId for matching, SendGroupType (0
 * keeps all messages as one group, 1 splits them into equal parts) and the QuickMsgs list of
 * QuickMsgBaseRequestViewModel items.
 */
using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 任务-快速发送消息model
    /// </summary>
    public class TaskContentRequestViewModel : TaskBase
    {
        /// <summary>
        /// 任务基础model
        /// </summary>
        public TaskContentModel TaskContent { get; set; }
    }

    /// <summary>
    /// 快速发送消息实体
    /// </summary>
    public class TaskContentModel
    {
        /// <summary>
        /// QuickMsgs starts empty, ready for appending. Every other field keeps its default, so
        /// SendGroupType is 0 (one undivided group) and both intervals are 0 unless set.
        /// </summary>
        public TaskContentModel()
        {
            QuickMsgs = new List<QuickMsgBaseRequestViewModel>();
        }

        /// <summary>
        /// 设备Imei
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 发送消息微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public int Pos { get; set; }

        /// <summary>
        /// 消息时间间隔
        /// </summary>
        public int MsgInterval { get; set; }

        /// <summary>
        /// 好友时间间隔
        /// </summary>
        public int FriendInterval { get; set; }

        /// <summary>
        /// 快捷方式Id 用于判断
        /// </summary>
        public int TaskAPId { get; set; }

        /// <summary>
        /// 发送组（0：一组不分割，1：等比分割）
        /// </summary>
        public int SendGroupType { get; set; }

        /// <summary>
        /// 发送数组集合
        /// </summary>
        public List<QuickMsgBaseRequestViewModel> QuickMsgs { get; set; }
    }
}
