/*
 * The shape of one chat message in a push. It names the device and sending account, the friend,
 * and the content, plus its direction (SocketPos) and kind (ContentType) from Model.Enum. Interval
 * is the gap between messages.
 */
using Model.Enum;

namespace Model.Push
{
    /// <summary>
    /// The Link fields describe a shared card and FileName a file. ChatroomMemberWxId applies only
    /// to group chats, and ServiceGuid carries the id the server gave the message.
    /// </summary>
    public class MessageOutputModel
    {
        /// <summary>
        /// 设备Imei
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 发送微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 发送消息
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 消息方向
        /// </summary>
        public SocketPos Pos { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public ContentType Type { get; set; }

        /// <summary>
        /// 消息间隔时间
        /// </summary>
        public int Interval { get; set; }

        /// <summary>
        /// 分享图片
        /// </summary>
        public string LinkImg { get; set; }

        /// <summary>
        /// 分享标题
        /// </summary>
        public string LinkTitle { get; set; }

        /// <summary>
        /// 分享描述
        /// </summary>
        public string LinkDescription { get; set; }

        /// <summary>
        /// 分享url
        /// </summary>
        public string LinkUrl { get; set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 群聊特有
        /// </summary>
        public string ChatroomMemberWxId { get; set; }

        /// <summary>
        /// 服务器给的微信GUId
        /// </summary>
        public string ServiceGuid { get; set; }
    }
}
