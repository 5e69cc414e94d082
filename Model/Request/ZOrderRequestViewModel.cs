namespace Model.Request
{
    /// <summary>
    /// 创建订单
    /// </summary>
    public class ZOrderRequestViewModel
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string dStartTime { get; set; }

        /// <summary>
        /// 截至时间
        /// </summary>
        public string dEndTime { get; set; }
    }
}
