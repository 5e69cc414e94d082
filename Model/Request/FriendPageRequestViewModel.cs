using Model;

namespace Model.Request
{
    /// <summary>
    /// 好友分页请求Model
    /// </summary>
    public class FriendPageRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 我的微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public int Id { get; set; }
    }
}
