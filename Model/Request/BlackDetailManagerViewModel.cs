namespace Model.Request
{
    /// <summary>
    /// 黑名单管理详情
    /// </summary>
    public class BlackDetailManagerRequestViewModel
    {
        /// <summary>
        /// 隶属公司Id
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string FriendWxId { get; set; }
    }

    /// <summary>
    /// 黑名单管理删除
    /// </summary>
    public class BlackDeleteManagerRequestViewModel
    {
        /// <summary>
        /// 隶属公司Id
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string FriendWxId { get; set; }
    }

    /// <summary>
    /// 黑名单管理
    /// </summary>
    public class BlacklistManagerRequestViewModel : PageRequestViewModel
    {
        /// <summary>
        /// 隶属公司Id
        /// </summary>
        public int CompanyId { get; set; }
    }
}
