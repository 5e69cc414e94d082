/*
 * One resource sale row: the goods name and count, the unit price as text and the total as a
 * decimal.
 */
namespace Model.Response
{
    /// <summary>
    /// 资源售卖------返回数据实体
    /// </summary>
    public class ZOrderResourcesListResponseViewModel
    {
        public string goodsName { get; set; }
        public int goodsCount { get; set; }
        public string price { get; set; }
        public decimal totalAmount { get; set; }
    }
}
