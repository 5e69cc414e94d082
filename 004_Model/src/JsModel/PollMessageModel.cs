/*
 * Groups polled messages for one account and friend pair. MessageList holds PollMsgList entries
 * and stays null until assigned.
 */
using System.Collections.Generic;

namespace Model.JsModel
{
    public class PollMessageModel
    {
        /// <summary>
        /// 微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 信息列表
        /// </summary>
        public List<PollMsgList> MessageList { get; set; }
    }
}
