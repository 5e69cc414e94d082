namespace Model.Request
{
    /// <summary>
    /// 设备管理添加或者修改实体
    /// </summary>
    public class DevicesAddRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyId { get; set; }
        /// <summary>
        /// 手机设备编号
        /// </summary>
        public string DeviceIMEI { get; set; }
        /// <summary>
        /// 手机型号
        /// </summary>
        public string DeviceModel { get; set; }
        /// <summary>
        /// 设备备注
        /// </summary>
        public string DeviceMemo { get; set; }
    }
}
