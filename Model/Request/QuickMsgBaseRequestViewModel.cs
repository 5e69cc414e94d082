/*
 * The shared shape of one quick-message item (Type code, Context content, Explain note), reused by
 * QuickMsgChildRequestViewModel and by TaskContentModel.QuickMsgs.
 */
namespace Model.Request
{
    public class QuickMsgBaseRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 快速发送消息的子消息类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 子消息类容
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// 内容注释
        /// </summary>
        public string Explain { get; set; }
    }
}
