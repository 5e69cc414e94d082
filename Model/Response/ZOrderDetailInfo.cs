using System.Collections.Generic;

namespace Model.Response
{
    /// <summary>
    /// 产品信息
    /// </summary>
    public class ZOrderDetailInfo
    {
        /// <summary>
        /// 订单详情表Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 订单Id
        /// </summary>
        public int OrderId { get; set; }
        /// <summary>
        /// 是否台桌
        /// </summary>
        public int IsPhone { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public string Price { get; set; }
        /// <summary>
        /// 产品数量
        /// </summary>
        public int Count { get; set; }
    }
}
