/*
 * One order row from the order query: creation time, goods name, order and third-party flow
 * numbers, payment status and type as ints, phone, remarks, a system code and the decimal total. A
 * default serializer reads and writes these lowercase names as spelled, so renaming one changes
 * the data exchanged.
 */
namespace Model.Response
{
    /// <summary>
    /// 订单查询中心------返回数据实体
    /// </summary>
    public class ZOrderListResponseViewModel
    {
        public string createTime { get; set; }
        public string goodsName { get; set; }
        public string orderFlow { get; set; }
        public string payRemark { get; set; }
        public int payStatus { get; set; }
        public int payType { get; set; }
        public string phone { get; set; }
        public string remark { get; set; }
        public string systemCode { get; set; }
        public string thirdPartyFlow { get; set; }
        public decimal totalAmount { get; set; }
    }
}
