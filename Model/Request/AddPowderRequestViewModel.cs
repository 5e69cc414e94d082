namespace Model.Request
{
    /// <summary>
    /// 导流model
    /// </summary>
    public class AddPowderRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 设备Imei
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 设备别名
        /// </summary>
        public string DeviceMemo { get; set; }

        /// <summary>
        /// 导流微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 微信昵称
        /// </summary>
        public string MyNickName { get; set; }
    }
}
