namespace Model.Response
{
    /// <summary>
    /// Device row on the auto-reply page. Id and Imei are the keys used for matching, the rest are
    /// for display.
    /// </summary>
    public class ReplyDeviceResponseViewModel
    {
        /// <summary>
        ///  自动回复设备id（条件）
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 自动回复设备手机编号（条件）
        /// </summary>
        public string Imei { get; set; }
        /// <summary>
        /// 自动回复设备备注
        /// </summary>
        public string DeviceMemo { get; set; }
        /// <summary>
        /// 自动回复设备微信昵称
        /// </summary>
        public string MyNickName { get; set; }
        /// <summary>
        /// 自动回复设备状态
        /// </summary>
        public bool IsOpenReply { get; set; }
        /// <summary>
        /// 回复模板名称
        /// </summary>
        public string ReplyTemplateName { get; set; }
    }
}
