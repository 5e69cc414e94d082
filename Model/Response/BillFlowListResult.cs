/*
 * Wraps one page of bill records together with their totals for the client.
 */
namespace Model.Response
{
    /// <summary>
    /// 账单流水分页数据形式
    /// </summary>
    public class BillFlowListResult
    {
        /// <summary>
        /// Both members are typed as object, so any list or totals shape fits and nothing checks
        /// it, which means callers must know what they stored.
        /// </summary>
        public object BillFlowStatisticsList { get; set; }
        public object Statistics { get; set; }
    }
}
