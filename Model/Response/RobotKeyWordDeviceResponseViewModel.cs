namespace Model.Response
{
    /// <summary>
    /// Device row on the robot settings page; the robot and the keyword replies are switched on
    /// separately.
    /// </summary>
    public class RobotKeyWordDeviceResponseViewModel
    {
        /// <summary>
        ///  设备id（条件）
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 设备手机编号（条件）
        /// </summary>
        public string Imei { get; set; }
        /// <summary>
        /// 设备备注
        /// </summary>
        public string DeviceMemo { get; set; }
        /// <summary>
        /// 设备微信昵称
        /// </summary>
        public string MyNickName { get; set; }
        /// <summary>
        /// 机器人状态
        /// </summary>
        public bool IsOpenRobot { get; set; }
        /// <summary>
        /// 关键词状态
        /// </summary>
        public bool IsOpenKeyWord { get; set; }
    }
}
