/*
 * Holds one message fetched from a conversation. It carries the account and friend ids, the
 * message's position, a numeric type code, its text and its send time kept as a string.
 */
using System;

namespace Model.JsModel
{
    /// <summary>
    /// No range or meaning is fixed here for Pos or Type, and AddTime is never parsed.
    /// </summary>
    public class PollMsgList
    {
        /// <summary>
        /// 当前微信的WxId
        /// </summary>
        public string MyWxId { get; set; }
        /// <summary>
        /// 好友的WxId
        /// </summary>
        public string FriendWxId { get; set; }
        /// <summary>
        /// 消息的位置
        /// </summary>
        public int Pos { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Context { get; set; }
        /// <summary>
        /// 消息发送时间
        /// </summary>
        public string AddTime { get; set; }
    }
}
