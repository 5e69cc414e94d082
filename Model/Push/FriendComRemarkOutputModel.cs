namespace Model.Push
{
    /// <summary>
    /// 修改微信备注推送实体
    /// </summary>
    public class FriendComRemarkOutputModel
    {
        /// <summary>
        /// 微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string WxId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string ConRemark { get; set; }
    }
}
