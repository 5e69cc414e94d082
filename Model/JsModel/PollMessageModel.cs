using System;
using System.Collections.Generic;
using Model.Enum;

namespace Model.JsModel
{
    /// <summary>
    /// Batch of polled messages for one chat.
    /// </summary>
    public class PollMessageModel
    {
        /// <summary>
        /// 设备绑定的微信号
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 我的好友微信号
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// Not created here, so it can be null when there are no messages.
        /// </summary>
        public List<PollMsgList> MessageList { get; set; }
    }
}
