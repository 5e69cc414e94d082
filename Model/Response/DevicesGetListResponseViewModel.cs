/*
 * Device shapes at two levels of detail. A management row holds IMEI, device number, account,
 * memo, fans, a visibility state and the salesperson and service accounts. A pair holds IMEI and
 * memo. The shapes differ only in which fields they carry, not in any behavior.
 */
namespace Model.Response
{

    /// <summary>
    /// Management row for a device. DeviceNo is a stored string, and nothing here builds it from
    /// DeviceIMEI, so whoever fills the row must keep the two in step.
    /// </summary>
    public class DevicesGetListResponseViewModel
    {
        public int Id { get; set; }
        /// <summary>
        /// 设备编号 D+IMEI后6位
        /// </summary>
        public string DeviceNo { get; set; }
        /// <summary>
        /// 设备IMEI 唯一
        /// </summary>

        public string DeviceIMEI { get; set; }

        public string WxId { get; set; }

        public string NickName { get; set; }

        /// <summary>
        /// 备注名
        /// </summary>
        public string DeviceMemo { get; set; }

        /// <summary>
        /// Fans is a string here, while DeviceQrCodeResponseViewModel and
        /// CompanyMarketStatistics_DeviceQrCode keep fan counts as int.
        /// </summary>
        public string Fans { get; set; }

        /// <summary>
        /// 0给自己显示 1给企业显示（业务员查看不到内部未给他的设备）
        /// </summary>
        public int AppVersionState { get; set; }

        /// <summary>
        /// 业务员名
        /// </summary>
        public string SitTableName { get; set; }
        /// <summary>
        /// 客服登陆账号
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 客服企业账号(名称)
        /// </summary>
        public string UserChName { get; set; }
    }
    /// <summary>
    /// Same pair as DevicesResponseViewModel, but keyed by IMEI instead of the numeric id.
    /// </summary>
    public class DevicesImeiResponseViewModel
    {
        /// <summary>
        /// 设备传入的IMEI
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 备注名称
        /// </summary>
        public string DeviceMemo { get; set; }



    }
}
