/*
 * A single bill record prepared for display. It carries the summary title, the icon and category
 * names, the time, the owning account's MyWxid, nickname and avatar, the bill type name, the Fee
 * amount, the current state and any refunded total. Fee and TotalRefundFee are decimal here, but
 * the raw BillList record in BillFlowRequestViewModel carries fee and total_refund_fee as int. Any
 * mapping between the two therefore has to convert the types. In the same way, its int timestamp
 * must become the DateTime Time.
 */
using Model.EntityBase;
using System;

namespace Model.Response
{
    /// <summary>
    /// 账单流水
    /// </summary>
    public class BillFlowStatisticsResponseViewModel
    {
        /// <summary>
        /// 交易摘要
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 图标链接
        /// </summary>
        public string IconUrl { get; set; }
        /// <summary>
        /// 通知类别的分类
        /// </summary>
        public string ClassifyTypeName { get; set; }

        /// <summary>
        /// 交易时间
        /// </summary>
        public DateTime Time { get; set; }
        /// <summary>
        /// 微信
        /// </summary>
        public string MyWxid { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string MyNickname { get; set; }
        /// <summary>
        /// The image reference for the owning account's avatar, shown next to MyNickname.
        /// </summary>
        public string MyHeadMaxImg { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string BillTypeName { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal Fee { get; set; }
        /// <summary>
        /// 当前状态
        /// </summary>
        public string CurrentStateType { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal TotalRefundFee { get; set; }
    }
}
