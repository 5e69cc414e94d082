/*
 * Order data for the client: a full order with payment, contact, logistics and bank fields plus
 * its line items, which it holds in ZOrderDetailList. Both
 * ZOrderDetailsListResponseViewModel and InvoiceResponseDetailsResponseViewModel hold whole orders
 * in ZOrderList, so one invoice can cover several orders.
 */
namespace Model.Response
{
    public class ZOrderDetailsResponseViewModel
    {
        public int Id { get; set; }
        public string OrderNo { get; set; }

        public string PayTime { get; set; }

        public string PayTypeText { get; set; }

        public int OrderStatus { get; set; }

        public string UserChName { get; set; }

        public string UserName { get; set; }

        public string ContactName { get; set; }

        public string ContactPhone { get; set; }

        public string ContactAdress { get; set; }

        public string LogisticsNo { get; set; }

        public string Remark { get; set; }

        public string PayAccount { get; set; }

        public string PayOpenBank { get; set; }

        public string PayName { get; set; }

        public string PayYHAccountName { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// RealPrice is decimal while each line item's Price is a string, so any total built from
        /// the items must parse the strings first.
        /// </summary>
        public decimal RealPrice { get; set; }
        
        /// <summary>
        /// Not initialized, so it is null until mapping code assigns a list.
        /// </summary>
        public System.Collections.Generic.List<ZOrderDetailInfo> ZOrderDetailList { get; set;}
    }
}
