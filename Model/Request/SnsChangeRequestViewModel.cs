namespace Model.Request
{
    /// <summary>
    /// 动态基类
    /// </summary>
    public class SnsChangeRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 注册用户设备Imei
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 动态ID
        /// </summary>
        public string SnsID { get; set; }
    }

    /// <summary>
    /// 朋友圈评论模型
    /// </summary>
    public class SnsChangeCommentRequestViewModel : SnsChangeRequestViewModel
    {
        /// <summary>
        /// 评论内容
        /// </summary>
        public string Info { get; set; }
    }

    /// <summary>
    /// 回复评论模型
    /// </summary>
    public class SnsChangeReplyRequestViewModel : SnsChangeCommentRequestViewModel
    {
        /// <summary>
        /// 被回复好友ID
        /// </summary>
        public string FriendId { get; set; }

    }
}
