/*
 * A request to send quick-message children by hand from one account (MyWxId) on the device named
 * by DeviceIMEI to one friend (FriendWxId).
 */
using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 手动发送消息model
    /// </summary>
    public class SendQuickMsgChildRequestViewModel : RequestViewModelBase
    {
        public SendQuickMsgChildRequestViewModel()
        {
            // An empty list here means code can append to or iterate Childs without a null check,
            // unless a setter or deserializer later assigns null.
            Childs = new List<QuickMsgChildRequestViewModel>();
        }

        /// <summary>
        /// 自己微信ID
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 朋友微信ID
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 设备串号
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 子消息列表
        /// </summary>
        public List<QuickMsgChildRequestViewModel> Childs { get; set; }
    }
}
