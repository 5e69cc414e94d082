namespace Model.Response
{
    /// <summary>
    /// 账单流水统计
    /// </summary>
    public class BillStatisticsResponseViewModel
    {
        /// <summary>
        /// 收入金额
        /// </summary>
        public decimal SumPositive { get; set; }
        /// <summary>
        /// 支出金额
        /// </summary>
        public decimal SumNegtive { get; set; }
        /// <summary>
        /// 收入笔数
        /// </summary>
        public int CountPositive { get; set; }
        /// <summary>
        /// 支出笔数
        /// </summary>
        public int CountNegtive { get; set; }
    }
}
