using System.Collections.Generic;

namespace Model.Response
{
    /// <summary>
    /// 开票返回实体
    /// </summary>
    public  class InvoiceResponseDetailsResponseViewModel
    {
        /// <summary>
        /// 发票信息
        /// </summary>
        public string InvoiceInformation { get; set; }
        /// <summary>
        /// 发票地址
        /// </summary>
        public string InvoiceAddressInformation { get; set; }
        /// <summary>
        /// 订单列表
        /// </summary>
        public List<ZOrderDetailsResponseViewModel> ZOrderList { get; set; }
        /// <summary>
        /// 发票状态
        /// </summary>
        public int InvoiceStyle { get; set; }
        /// <summary>
        /// 管理员开票的状态
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 开票金额
        /// </summary>
        public string InvoicesMoney { get; set; }

        /// <summary>
        /// 发票单号
        /// </summary>
        public string InvoiceNo { get; set; }

        /// <summary>
        /// 物流凭证
        /// </summary>
        public string LogisticsNo { get; set; }
    }
}
