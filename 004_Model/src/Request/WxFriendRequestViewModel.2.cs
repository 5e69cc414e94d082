using System.Collections.Generic;
using Model.Enum;

namespace Model.Request
{
    /// <summary>
    /// One friend entry; the pinyin fields support sorting and search.
    /// </summary>
    public class WxFriendRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// 好友微信号
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 微信昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 备注名称
        /// </summary>
        public string ConRemark { get; set; }

        /// <summary>
        /// 拼音名称
        /// </summary>
        public string Reserved1 { get; set; }

        /// <summary>
        /// 微信名首字母
        /// </summary>
        public string Reserved2 { get; set; }

        /// <summary>
        /// Not created here, so it can be null.
        /// </summary>
        public Dictionary<string,string> NameMap { get; set; }
        public string PinyinShort { get; set; }
        public string Pinyin { get; set; }
    }
}
