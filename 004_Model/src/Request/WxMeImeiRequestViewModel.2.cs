using Model.Enum;

namespace Model.Request
{
    /// <summary>
    /// The account bound to device Imei, with the same name fields as a friend entry.
    /// </summary>
    public class WxMeImeiRequestViewModel
    {
        public string Imei { get; set; }
        public string UserName { set; get; }
        public string Nickname { set; get; }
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
        public string PinyinShort { get; set; }
        public string Pinyin { get; set; }
    }
}
