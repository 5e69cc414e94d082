namespace Model.Response
{

    /// <summary>
    /// 重复好友对应详情返回
    /// </summary>
    public class RepeatFriendsInfoResponseViewModel
    {
        /// <summary>
        /// 设备编号
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 好友wxid
        /// </summary>
        public string WxId { get; set; }

        /// <summary>
        /// 好友微信昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 隶属微信昵称
        /// </summary>
        public string BelongNickname { get; set; }

        /// <summary>
        /// 隶属微信id
        /// </summary>
        public string BelongWxId { set; get; }

        /// <summary>
        /// 聊天条数
        /// </summary>
        public int MessageCount { get; set; }
    }
}
