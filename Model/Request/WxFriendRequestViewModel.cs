using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 微信好友
    /// </summary>
    public class WxFriendRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 微信Id
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 好友备注名
        /// </summary>
        public string ConRemark { get; set; }

        /// <summary>
        /// 保留字段
        /// </summary>
        public string Reserved1 { get; set; }

        /// <summary>
        /// 保留字段
        /// </summary>
        public string Reserved2 { get; set; }

        /// <summary>
        ///  通讯挂昵称。会员网名的多语言表示，语言标识 0:未知语言 1:简体中文 2:繁体中文 3:英文
        /// </summary>
        public Dictionary<string, string> NameMap { get; set; }


        /// <summary>
        /// 昵称首字母
        /// </summary>
        public string PinyinShort { get; set; }

        /// <summary>
        /// 昵称拼音
        /// </summary>
        public string Pinyin { get; set; }

        /// <summary>
        /// 微信别名
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// 来源备注
        /// </summary>
        public string SourceTxt { get; set; }

        /// <summary>
        /// 来源类型
        /// </summary>
        public int SourceType { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public int Sex { get; set; }

        /// <summary>
        /// 签名
        /// </summary>
        public string Notice { get; set; }

        /// <summary>
        /// 是否已经是通讯录好友
        /// </summary>
        public bool IsAddAddressBook { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// 群主账号
        /// </summary>
        public string RoomOwner { get; set; }


        /// <summary>
        /// 个性签名
        /// </summary>
        public string Signature { get; set; }
    }
}
