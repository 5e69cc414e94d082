using Model.Enum;

namespace Model.Push
{
    /// <summary>
    /// 朋友备注核心实体
    /// </summary>
    public class FriendComRemarkOutputModel
    {
        /// <summary>
        /// Sets the remark ConRemark on friend WxId of the account MyWxId.
        /// </summary>
        public string MyWxId { get; set; }
        public string WxId { get; set; }
        public string ConRemark { get; set; }
    }
}
