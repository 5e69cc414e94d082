namespace Model.Request
{
    /// <summary>
    /// 黑名单
    /// </summary>
    public class BlacklistRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 黑名单标签Id
        /// </summary>
        public int LabelId { get; set; }
    }
}
