/*
 * Full profile of one friend of a device account. It carries ids and avatars for both sides,
 * names, full and short pinyin, and the blacklist labels, friend labels and shared group chats. It
 * also holds source, sex, region, signature, alias and a mute flag. The constructor creates the
 * three lists empty. The remark, nickname and both pinyin strings default to empty strings. A
 * fresh instance therefore has no null lists and none of those four strings is null, though its
 * other strings stay null.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class DeviceFriendResponseViewModel
    {
        /// <summary>
        /// All three lists start empty, so callers can add to them without a null check. A later
        /// assignment through a setter can still make one null.
        /// </summary>
        public DeviceFriendResponseViewModel()
        {
            Blacklists = new List<BlacklistResponseViewModel>();
            FriendMarks = new List<FriendMarkResponseViewModel>();
            Chatrooms = new List<ChatroomResponseViewModel>();
        }

       
        public int Id { get; set; }
        /// <summary>
        /// 设备传入的IMEI
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 微信第三方生成的虚拟微信Id
        /// </summary>
        public string FriendWxId { get; set; }


        /// <summary>
        /// 微信第三方生成的虚拟微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 好友头像大图地址
        /// </summary>
        public string FriendHeadMaxImg { get; set; }


        /// <summary>
        /// 好友头像小图地址
        /// </summary>
        public string FriendHeadMinImg { get; set; }

        /// <summary>
        /// 自己的微信的昵称
        /// </summary>
        public string MyNickName { get; set; }

        /// <summary>
        /// 好友备注名
        /// </summary>
        public string FriendConRemark { get; set; } = "";


        /// <summary>
        /// 好友昵称
        /// </summary>
        public string FriendNickName { get; set; } = "";


        /// <summary>
        /// 自己头像小图地址
        /// </summary>
        public string MyHeadMinImg { get; set; }
        /// <summary>
        /// 自己头像大图地址
        /// </summary>
        public string MyHeadMaxImg { get; set; }

        /// <summary>
        /// 好友头像简拼
        /// </summary>
        public string PinyinShort { get; set; } = "";

        /// <summary>
        /// 好友头像全拼
        /// </summary>
        public string Pinyin { get; set; } = "";

        /// <summary>
        /// IsChatroom is false by default, so an entry counts as a plain friend unless it is set.
        /// ChatroomResponseViewModel carries the same flag.
        /// </summary>
        public bool IsChatroom { get; set; }

        /*********************企业版新增的属性开始*********************/
        /// <summary>
        /// 微信别名
        /// </summary>
        public string FriendAlias { get; set; }

        /// <summary>
        /// 黑名单列表
        /// 好友是否被拉黑
        /// </summary>
        public List<BlacklistResponseViewModel> Blacklists { get; set; }

        /// <summary>
        /// 标签列表
        /// </summary>
        public List<FriendMarkResponseViewModel> FriendMarks { get; set; }

        /// <summary>
        /// 群聊列表
        /// </summary>
        public List<ChatroomResponseViewModel> Chatrooms { get; set; }

        /// <summary>
        /// 来源描述
        /// </summary>
        public string SourceTxt { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        public int SourceType { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public int Sex { get; set; }
        /// <summary>
        /// 地域位置
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// 好友个性签名
        /// </summary>
        public string Signature { get; set; }

        /// <summary>
        /// 消息免打扰 true 打开 false关闭
        /// </summary>
        public bool IsNoDisturb { get; set; }

        /// <summary>
        /// DeviceMemo sits next to Imei, so a view can name the phone this friend belongs to.
        /// </summary>
        public string DeviceMemo { get; set; }

        /*********************企业版新增的属性结束*********************/

    }
}
