namespace Model.Request
{
    /// <summary>
    /// 占用、释放、转移席位
    /// </summary>
    public class OperationSitTableRequestViewModel
    {
        /// <summary>
        /// 类型 0：占用，1：释放2：转移
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 原来席位（占用为0，释放、移动为原来Id）
        /// </summary>
        public int OldSitTableId { get; set; }

        /// <summary>
        /// 新席位（释放为0，转移、占用为原来Id）
        /// </summary>
        public int SitTableId { get; set; }

        /// <summary>
        /// 设备Id
        /// </summary>
        public int DeviceId { get; set; }
    }
}
