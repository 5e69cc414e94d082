using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Duplicate friends to delete, grouped by device IMEI.
    /// </summary>
    public class RepeatFriendsRequestViewModel
    {
        public List<ImeiList> ImeiList { set; get; }
    }

    /// <summary>
    /// One friend WxId to remove from the own account BelongWxId.
    /// </summary>
    public class DelWxId
    {
        public string WxId { get; set; }
        public string BelongWxId { get; set; }
    }

    /// <summary>
    /// Deletions for one device; DelList is not created here, so it can be null.
    /// </summary>
    public class ImeiList
    {
        public string Imei { set; get; }
        public List<DelWxId> DelList { get; set; }
    }


    /// <summary>
    /// Base for requests that name devices by IMEI.
    /// </summary>
    public class ImeiListRequestViewModel
    {
        /// <summary>
        /// imei集合
        /// </summary>
        public List<string> Imeis { set; get; }
    }

    /// <summary>
    /// Narrows the device list to one friend WxId.
    /// </summary>
    public class RepeatFriendsInfoRequestViewModel : ImeiListRequestViewModel
    {
        /// <summary>
        /// 微信Id
        /// </summary>
        public string WxId { set; get; }
    }
}
