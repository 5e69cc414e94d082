using System;

namespace Model.Response
{
    /// <summary>
    /// 会话轮询返回实体
    /// </summary>
    public class MessagePollResponseViewModel
    {
        /// <summary>
        /// 设备编号
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 微信id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 小头像
        /// </summary>
        public string MyHeadMaxImg { get; set; }

        /// <summary>
        /// 中头像
        /// </summary>
        public string MyHeadMinImg { get; set; }

        /// <summary>
        /// 微信昵称
        /// </summary>
        public string MyNickName { get; set; }

        /// <summary>
        /// 好友微信id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 小头像
        /// </summary>
        public string FriendHeadMaxImg { get; set; }

        /// <summary>
        /// 中头像
        /// </summary>
        public string FriendHeadMinImg { get; set; }


        /// <summary>
        /// 好友微信昵称
        /// </summary>
        public string FriendNickname { get; set; }

        /// <summary>
        /// 好友备注
        /// </summary>
        public string FriendConRemark { get; set; }

        /// <summary>
        /// 会话最后显示的位置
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
        /// 会话添加时间
        /// </summary>
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 未读数量
        /// </summary>
        public int NoReadNum { get; set; }
    }
}
