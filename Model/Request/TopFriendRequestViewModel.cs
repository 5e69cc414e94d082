namespace Model.Request
{
    /// <summary>
    /// 置顶好友
    /// </summary>
    public class TopFriendRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 自己微信ID
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 朋友微信ID
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 设置置顶
        /// </summary>
        public bool Set { get; set; }
    }
}
