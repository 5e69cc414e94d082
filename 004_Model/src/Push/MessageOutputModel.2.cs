using Model.Enum;
using Model.JsModel;

namespace Model.Push
{
    /// <summary>
    /// 发送的核心实体
    /// </summary>
    public class MessageOutputModel
    {
        /// <summary>
        /// 设备唯一编码
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 设备绑定的微信号
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 我的好友微信号
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 消息位置1发送，2接收
        /// </summary>
        public SocketPos Pos { get; set; }

        /// <summary>
        /// 消息类型1文本，2图片，3语音，4视频，5文件,6公众号文章
        /// </summary>
        public ContentType Type { get; set; }

        /// <summary>
        /// 发送间隔
        /// </summary>
        public int Interval { get; set; }
    }
}
