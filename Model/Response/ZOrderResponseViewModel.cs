namespace Model.Response
{
    /// <summary>
    /// 订单返回实体
    /// </summary>
    public class ZOrderResponseViewModel
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; } 
        /// <summary>
        /// 订单支付时间
        /// </summary>
        public string PayTime { get; set; } 
        /// <summary>
        /// 合计价格
        /// </summary>
        public decimal OrderTotal { get; set; }
    }
}
