using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Picks one friend (WxId) or several (FriendWxIds) of an own account on a device.
    /// </summary>
    public class DeviceFriendsFilterRequestViewModel : RequestViewModelBase
    {
        public string Imei { get; set; }

        public string MyWxId { get; set; }

        public string WxId { get; set; }

        public List<string> FriendWxIds { get; set; }
    }
}
