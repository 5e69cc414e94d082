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

    /// <summary>
    /// One polled message; Pos and Type are plain ints here, not SocketPos and ContentType.
    /// </summary>
    public class PollMsgList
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
        /// Follows SocketPos: 1 sent, 2 received.
        /// </summary>
        public int Pos { get; set; }
     
        public int Type { get; set; }
    
        public string Context { get; set; }

        /// <summary>
        /// The time is kept as a string here, unlike MessageModel's DateTime.
        /// </summary>
        public string AddTime { get; set; }

    }
}
