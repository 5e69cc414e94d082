/*
 * One bound bank card in wallet data. It holds the bank's name, hotline and tag, the card's last
 * four digits, its type and type name, and the BindSerial binding id. It also holds daily and
 * per-transaction limits as decimals, a mobile number and an image link. BindSerial shares its
 * name with the card field of SendRedPocketRequestViewModel.
 */
namespace Model.protobuf
{
    public class CardModel
    {
        /// <summary>
        /// 银行名称
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// 银行热线
        /// </summary>
        public string BankPhone { get; set; }

        /// <summary>
        /// 银行标示
        /// </summary>
        public string BankcardTag { get; set; }

        /// <summary>
        /// 卡号后四位
        /// </summary>
        public string BankcardTail { get; set; }

        /// <summary>
        /// 卡类型
        /// </summary>
        public string BankcardType { get; set; }

        /// <summary>
        /// 信用卡类型
        /// </summary>
        public string BankcardTypeName { get; set; }

        /// <summary>
        /// 绑定流水
        /// </summary>
        public string BindSerial { get; set; }

        /// <summary>
        /// 单日限额
        /// </summary>
        public decimal DayQuotaKind { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 单笔限额
        /// </summary>
        public decimal OnceQuotaKind { get; set; }

        /// <summary>
        /// 图片链接
        /// </summary>
        public string Pic { get; set; }
    }
}
