namespace Model.Request
{
    /// <summary>
    /// 新增发票收件地址实体
    /// </summary>
    public class InvoiceAddressRequestViewModel: RequestViewModelBase
    {
        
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
        ///  详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        ///  邮编
        /// </summary>
        public string PostalCode { get; set; }

    }
}
