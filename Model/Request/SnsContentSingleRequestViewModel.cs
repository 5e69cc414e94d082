namespace Model.Request
{
    /// <summary>
    /// 更新朋友圈单条评论请求参数
    /// </summary>
    public class SnsContentSingleRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 朋友圈ID
        /// </summary>
        public string SnsID { get; set; }

        /// <summary>
        /// 我的微信Id
        /// </summary>
        public string MyWxId { get; set; }
    }
}
