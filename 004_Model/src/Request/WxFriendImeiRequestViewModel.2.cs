using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Friend list of the account MyWxId on the device Imei.
    /// </summary>
    public class WxFriendImeiRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// 设备
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 设备绑定的微信号 
        /// </summary>
        public string MyWxId { get; set; }

        public List<WxFriendRequestViewModel> Friends { get; set; }
        public WxFriendImeiRequestViewModel()
        {
            // Created empty so a device with no friends sends an empty list.
            Friends = new List<WxFriendRequestViewModel>();
        }
    }

}
