using System;
using Model.Enum;
using ProtoBuf;

namespace Model.protobuf
{
    /// <summary>
    /// 消息实体
    /// </summary>
	public class MessageModel
	{
        /// <summary>
        /// 所属客户端
        /// </summary>
        public string UserName { get; set; }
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
        /// 是否已读
        /// </summary>
        public bool IsRead { set; get; } = true;

        /// <summary>
        /// 我的头像大图
        /// </summary>
        public string MyHeadMaxImg { get; set; }
        /// <summary>
        /// 我的头像微缩图
        /// </summary>
        public string MyHeadMinImg { get; set; }
        /// <summary>
        /// 好友微信昵称
        /// </summary>
        public string FriendNickName { get; set; }
        /// <summary>
        /// 我的微信昵称
        /// </summary>
        public string MyNickName { get; set; }
        /// <summary>
        /// 好友头像大图
        /// </summary>
        public string FriendHeadMaxImg { get; set; }
        /// <summary>
        /// 好友头像微缩图
        /// </summary>
        public string FriendHeadMinImg { get; set; }
        /// <summary>
        /// 语音大小
        /// </summary>
        public int AudioSize { get; set; }
        /// <summary>
        /// 聊天时间（消息）
        /// </summary>
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 群发送人唯一编码 
        /// </summary>
        public string ChatroomMemberWxId { get; set; }
        /// <summary>
        /// 群发送人名称
        /// </summary>
        public string MemberNickName { get; set; }
        /// <summary>
        /// 群发送人头像大图
        /// </summary>
        public string MemberHeadMaxImg { get; set; }
        /// <summary>
        /// 群发送人头像小图
        /// </summary>
        public string MemberHeadMinImg { get; set; }
        /// <summary>
        /// 是否是聊天室
        /// </summary>
        public bool IsChatroom { get; set; }
        /// <summary>
        /// 接收人备注名称
        /// </summary>
       
        public string FriendConRemark { get; set; }
    }
}
