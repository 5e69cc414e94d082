namespace Model.Request
{
    /// <summary>
    /// 判断是否查看了订单通知
    /// </summary>
    public class ZOrderMessageIsCheckRequestViewModel
    {
        /// <summary>
        /// 升级信息表的自增长ID
        /// </summary>
        public int IsCheck { get; set; }
    }
}
