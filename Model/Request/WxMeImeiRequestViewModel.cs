namespace Model.Request
{
    /// <summary>
    /// Wx账号上传
    /// </summary>
    public class WxMeImeiRequestViewModel
    {

        /// <summary>
        /// 设备Imei
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 微信Id
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string ConRemark { get; set; }

        /// <summary>
        /// 保留
        /// </summary>
        public string Reserved1 { get; set; }

        /// <summary>
        /// 保留
        /// </summary>
        public string Reserved2 { get; set; }

        /// <summary>
        /// 昵称拼音首字母
        /// </summary>
        public string PinyinShort { get; set; }

        /// <summary>
        /// 昵称拼音
        /// </summary>
        public string Pinyin { get; set; }

        /// <summary>
        /// 二维码
        /// </summary>
        public string QrCode { get; set; }

        /// <summary>
        /// 个性化
        /// </summary>
        public string Alias { get; set; }
    }
}
