using System.Collections.Generic;

namespace Model.Response
{
    /// <summary>
    /// 订单和发票返回实体
    /// </summary>
    public  class ZOrderDetailsListResponseViewModel
    {
        /// <summary>
        /// 发票信息
        /// </summary>
        public ZOrderInvoice ZOrderInvoice { get; set; }
        /// <summary>
        /// 发票邮寄地址
        /// </summary>
        public ZOrderInvoiceAddress ZOrderInvoiceAddress { get; set; }
        /// <summary>
        /// 订单列表
        /// </summary>
        public List<ZOrderDetailsResponseViewModel> ZOrderList { get; set; }
    }
    /// <summary>
    /// 发票信息实体
    /// </summary>
    public class ZOrderInvoice
    {

        /// <summary>
        /// 发票Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// _发票抬头
        /// </summary>
        public string InvoicesAreRaised { get; set; }
        /// <summary>
        /// 类型1_个人(默认)2_企业(15位或18位的“税号 纳税人识别号或统一信用编码")
        /// </summary>
        public int InvoiceType { get; set; }
        /// <summary>
        /// _税号 - 公司名称下面内容非必填
        /// </summary>
        public string TaxRegistration { get; set; }
        /// <summary>
        /// _开户行名称
        /// </summary>
        public string OpenBankName { get; set; }
        /// <summary>
        /// _开户行账号
        /// </summary>
        public string  OpenBankNo { get; set; }
        /// <summary>
        /// _注册地址
        /// </summary>
        public string RegistrationAddress { get; set; }
        /// <summary>
        /// _注册电话
        /// </summary>
        public string RegistrationPhone { get; set; }
    }

    /// <summary>
    /// 发票地址实体
    /// </summary>
    public  class ZOrderInvoiceAddress
    {
        /// <summary>
        /// 发票地址表Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///  是否默认地址
        /// </summary>
        public int IsDefault { get; set; }

        /// <summary>
        ///  收货人
        /// </summary>
        public string Consignee { get; set; }

        /// <summary>
        ///  收货人手机
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        ///  省市区
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        ///  详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        ///  邮编
        /// </summary>
        public string PostalCode { get; set; }
    }
}
