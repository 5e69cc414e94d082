namespace Model.Response
{
    /// <summary>
    /// One row of the device list page; IsActive is an int flag rather than a bool, so clients
    /// compare it against a number.
    /// </summary>
    public class DeviceslistResponseViewModel
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int Id { get; set; }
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
        /// <summary> 
        /// 台桌备注
        /// </summary>
        public string SitTableMemo { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public int IsActive { get; set; }
    }
}
