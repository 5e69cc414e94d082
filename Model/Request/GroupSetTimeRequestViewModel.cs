namespace Model.Request
{
    /// <summary>
    /// 时间设置
    /// </summary>
    public class GroupSetTimeRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 与人交互的最小时间间隔
        /// </summary>
        public int MsgMinTime { get; set; }

        /// <summary>
        /// 与人交互的最大时间间隔
        /// </summary>
        public int MsgMaxTime { get; set; }

        /// <summary>
        /// 好友发送消息的最小间隔
        /// </summary>
        public int FriendMinTime { get; set; }

        /// <summary>
        /// 好友发送消息的最大间隔
        /// </summary>
        public int FriendMaxTime { get; set; }
    }
}
