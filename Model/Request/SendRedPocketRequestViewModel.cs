namespace Model.Request
{
    /// <summary>
    /// 发红包
    /// </summary>
    public class SendRedPocketRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 注册用户设备Imei
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 红包类型
        /// </summary>
        public int ContentType { get; set; }

        /// <summary>
        /// 红包种类(红包，口令，转账，群口令，群红包)
        /// </summary>
        public int RedPocketType { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 红包个数
        /// </summary>
        public int Num { get; set; }

        /// <summary>
        /// 内容消息
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 银行卡
        /// </summary>
        public string BindSerial { get; set; }

        /// <summary>
        /// 支付密码
        /// </summary>
        public string Password { get; set; }
    }
}
