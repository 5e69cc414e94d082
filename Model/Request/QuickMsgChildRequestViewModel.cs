namespace Model.Request
{
    /// <summary>
    /// 快速发送消息的子消息
    /// </summary>
    public class QuickMsgChildRequestViewModel : QuickMsgBaseRequestViewModel
    {
        /// <summary>
        /// 快速发送消息的子消息Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 快速发送消息Id
        /// </summary>
        public int QuickMsgId { get; set; }
    }
}
