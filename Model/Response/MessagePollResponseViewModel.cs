/*
 * One row of the conversation list. It names the device account the row belongs to, with its
 * avatars and nickname. It also names the friend or chat the row is with, with their avatars,
 * nickname and remark. Last come a pin value, the type and text of the last message, that
 * message's time and the unread count. Each row is flat, so a view can draw it without further
 * lookups.
 */
using System;

namespace Model.Response
{
    /// <summary>
    /// Pos is an int even though it means pinned, so callers compare it to a value rather than test
    /// it as true or false. NoReadNum is a stored count and is not recomputed here.
    /// </summary>
    public class MessagePollResponseViewModel
    {
        /// <summary>
        /// 设备传入的IMEI
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 微信第三方生成的虚拟微信Id
        /// </summary>
        public string MyWxId { get; set; }


        /// <summary>
        /// 自己头像大图地址
        /// </summary>

        public string MyHeadMaxImg { get; set; }
        /// <summary>
        /// 自己头像小图地址
        /// </summary>
        public string MyHeadMinImg { get; set; }
        /// <summary>
        /// 自己的微信的昵称
        /// </summary>
        public string MyNickName { get; set; }


        /// <summary>
        /// 微信第三方生成的虚拟微信Id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 好友头像大图地址
        /// </summary>
        public string FriendHeadMaxImg { get; set; }


        /// <summary>
        /// 好友头像小图地址
        /// </summary>
        public string FriendHeadMinImg { get; set; }


        /// <summary>
        /// 微信第三方生成的虚拟微信昵称
        /// </summary>
        public string FriendNickname { get; set; }

        /// <summary>
        /// 微信第三方生成的虚拟微信备注名
        /// </summary>
        public string FriendConRemark { get; set; }

        /// <summary>
        /// 是否置顶
        /// </summary>
        public int Pos { get; set; }

        /// <summary>
        /// 0文本 1图片 5视频
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 聊天内容
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// 最后一条消息的时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 未读消息数量
        /// </summary>
        public int NoReadNum { get; set; }



    }
}
