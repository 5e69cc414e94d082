using System.Collections.Generic;

namespace Model.Response
{
    /// <summary>
    /// An order with payment, contact, invoice status and product lines. PayTime is a preformatted
    /// string.
    /// </summary>
    public  class ZOrderDetailsResponseViewModel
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
        /// 支付方式
        /// </summary>
        public string PayTypeText { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public int OrderStatus { get; set; }
        /// <summary>
        /// 用户真实姓名
        /// </summary>
        public string UserChName { get; set; }
        /// <summary>
        /// 用户手机号码
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string ContactName { get; set; }
        /// <summary>
        /// 联系人电话
        /// </summary>
        public string ContactPhone { get; set; }
        /// <summary>
        /// 联系人地址
        /// </summary>
        public string ContactAdress { get; set; }
        /// <summary>
        /// 物流凭证
        /// </summary>
        public string LogisticsNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 支付账户
        /// </summary>
        public string PayAccount { get; set; }

        /// <summary>
        /// 支付银行
        /// </summary>
        public string PayOpenBank { get; set; }

        /// <summary>
        /// 支付账户名称
        /// </summary>
        public string PayName { get; set; }
        /// <summary>
        /// 支付开户行
        /// </summary>
        public string PayYHAccountName { get; set; }
        /// <summary>
        /// 发票状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 产品列表
        /// </summary>
        public List<ZOrderDetailInfo> ZOrderDetailList { get; set; }
    }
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
