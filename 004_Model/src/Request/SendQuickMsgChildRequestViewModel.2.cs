using System.Collections.Generic;
using Model.JsModel;

namespace Model.Request
{

    /// <summary>
    /// Sends quick-message items from MyWxId on device DeviceIMEI to FriendWxId.
    /// </summary>
    public class SendQuickMsgChildRequestViewModel : RequestViewModelBase
    {
        public SendQuickMsgChildRequestViewModel()
        {
            // Starts empty so an unset list serializes as empty rather than null.
            Childs = new List<QuickMsgChildRequestViewModel>();
        }
        public string MyWxId { get; set; }
        public string FriendWxId { get; set; }
        public string DeviceIMEI { get; set; }
        public List<QuickMsgChildRequestViewModel> Childs { get; set; }
    }
}
