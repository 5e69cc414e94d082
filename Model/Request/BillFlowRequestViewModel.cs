/*
 * Incoming bill records from one device and account: a list of BillList items plus Imei and
 * MyWxid. BillFlowJSON has the same three members without the request base class, so it can hold
 * the same payload on its own. BillList's snake_case names match the incoming field names one to
 * one, so a default serializer maps them as spelled.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class BillFlowRequestViewModel : RequestViewModelBase
    {
        public List<BillList> BillList { get; set; }
        public string Imei { get; set; }
        public string MyWxid { get; set; }
    }
    public class BillFlowJSON
    {
        public List<BillList> BillList { get; set; }
        public string Imei { get; set; }
        public string MyWxid { get; set; }
    }
    public class BillList
    {
        public string bill_id { get; set; }

        /// <summary>
        /// 0支出，1收入
        /// </summary>
        public int bill_type { get; set; }
        /// <summary>
        /// A public field and not an auto-property, so code that lists only properties through
        /// reflection skips it.
        /// </summary>
        public int classify_type;

        public string business_data { get; set; }
        /// <summary>
        /// charge_fee, fee and total_refund_fee are int, while the display model's Fee and
        /// TotalRefundFee are decimal. Mapping code has to convert between them.
        /// </summary>
        public int charge_fee { get; set; }
        public string current_state { get; set; }
        public string current_state_type { get; set; }

        public int fee { get; set; }
        public string fee_attr { get; set; }
        /// <summary>
        /// 元
        /// </summary>
        public string fee_type { get; set; }
        public string icon_url { get; set; }
        public bool is_friend { get; set; }
        public string out_trade_no { get; set; }
        public string pay_bank_name { get; set; }
        public string payer_remark { get; set; }
        /// <summary>
        /// A long, so uin values beyond the int range still fit.
        /// </summary>
        public long payer_uin { get; set; }
        public string payer_wxid { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// An int number and not a DateTime, so it must be converted before it fills a time field
        /// such as BillFlowStatisticsResponseViewModel.Time.
        /// </summary>
        public int timestamp { get; set; }
        public string title { get; set; }
        public int total_refund_fee { get; set; }
        public string trans_id { get; set; }
    }
}
