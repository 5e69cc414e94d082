/*
 * A wallet update from a device: its Imei plus a list of content strings.
 */
using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 钱包更新
    /// </summary>
    public class WalletRequestViewModel : RequestViewModelBase
    {
        public WalletRequestViewModel()
        {
            // Contents starts empty, so an update with no entries yields an empty list rather than
            // null.
            Contents = new List<string>();
        }

        /// <summary>
        /// 设备IMEI
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 信息list
        /// </summary>
        public List<string> Contents { get; set; }
    }
}
