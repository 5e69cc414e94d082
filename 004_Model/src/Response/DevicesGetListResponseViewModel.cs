namespace Model.Response
{
    /// <summary>
    /// Row of the device list joined with its chat account, table and owner. Fans is a string, so
    /// clients must parse it before doing arithmetic.
    /// </summary>
    public class DevicesGetListResponseViewModel
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        public string DeviceNo { get; set; }
        /// <summary>
        /// 手机设备编号
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 微信号
        /// </summary>
        public string WxId { get; set; }

        /// <summary>
        /// 微信昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 设备备注
        /// </summary>
        public string DeviceMemo { get; set; }
        /// <summary>
        /// 粉丝数
        /// </summary>
        public string Fans { get; set; }
        /// <summary>
        /// 设备类型
        /// </summary>
        public int AppVersionState { get; set; }
        /// <summary>
        /// 台桌名称
        /// </summary>
        public string SitTableName { get; set; }
        /// <summary>
        /// 机主姓名
        /// </summary>
        public string UserName { get; set; }
    }
}
