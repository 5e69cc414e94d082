namespace Model.Response
{
    /// <summary>
    /// A minimal device shape holding only the id and memo, used where a bare pick list is needed.
    /// </summary>
    public class DevicesResponseViewModel
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 设备备注
        /// </summary>
        public string DeviceMemo { get; set; }
    }
}
