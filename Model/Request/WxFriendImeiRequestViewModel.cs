/*
 * Uploads one account's friend list: the device Imei, the account id (MyWxId) and
 * WxFriendRequestViewModel entries.
 */
using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 过滤微信好友7M版上传
    /// </summary>
    public class WxFriendImeiRequestViewModel: RequestViewModelBase
    {
        public WxFriendImeiRequestViewModel()
        {
            // Friends starts empty, so a batch with no friends reads as an empty list, not null.
            Friends = new List<WxFriendRequestViewModel>();
        }


        /// <summary>
        /// imei
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 养号微信Id
        /// </summary>
        public string MyWxId { get; set; }


        /// <summary>
        /// 微信好友集合
        /// </summary>
        public List<WxFriendRequestViewModel> Friends { get; set; }
    }
}
