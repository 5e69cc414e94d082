/*
 * Order data for the client in three shapes. The first is a full order with payment, contact,
 * logistics and bank fields plus its line items. The second is a bundle of such orders with one
 * invoice title and one invoice address. The third is an invoice view where the title and address
 * are flattened to text. Orders hold their line items in ZOrderDetailList. Both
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

    public class ZOrderDetailInfo
    {
        public int Id { get; set; }
        /// <summary>
        /// OrderId links a line item back to its order's Id.
        /// </summary>
        public int OrderId { get; set; }
        public int IsPhone { get; set; }
        public string ProductName { get; set; }
        public string Price { get; set; }

        public int Count { get; set; }
}

    public class ZOrderDetailsListResponseViewModel
    {
        /// <summary>
        /// The invoice title and the address are single objects, so all the orders in ZOrderList
        /// share one of each.
        /// </summary>
        public ZOrderInvoice ZOrderInvoice { get; set; }
        public ZOrderInvoiceAddress ZOrderInvoiceAddress { get; set; }

        public System.Collections.Generic.List<ZOrderDetailsResponseViewModel> ZOrderList { get;set;}
    }

    public class ZOrderInvoice
    {
        public int Id { get; set; }

        public string InvoicesAreRaised { get; set; }

        public int InvoiceType { get; set; }

        public string TaxRegistration { get; set; }

        public string OpenBankName { get; set; }

        public string OpenBankNo { get; set; }

        public string RegistrationAddress { get; set; }

        public string RegistrationPhone { get; set; }

    }

    public class ZOrderInvoiceAddress
    {
        public int Id { get; set; }
        /// <summary>
        /// IsDefault is an int flag and not a bool.
        /// </summary>
        public int IsDefault { get; set; }
        public string Consignee { get; set; }
        public string Phone { get; set; }
        public string Location { get; set; }

        public string Address { get; set; }

        public string PostalCode { get; set; }

    }

    public class InvoiceResponseDetailsResponseViewModel
    {
        public string InvoiceInformation { get; set; }

        public string InvoiceAddressInformation { get; set; }

        public System.Collections.Generic.List<ZOrderDetailsResponseViewModel> ZOrderList { get; set; }

        public int InvoiceStyle { get; set; }

        public int State { get; set; }

        /// <summary>
        /// InvoicesMoney is a string, unlike the decimal RealPrice of each order in ZOrderList.
        /// </summary>
        public string InvoicesMoney { get;set; }

        public string InvoiceNo { get; set; }

        public string LogisticsNo { get; set; }
    }
}
