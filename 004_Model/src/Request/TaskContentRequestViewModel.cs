using System.Collections.Generic;
using Model.Enum;
using Model.JsModel;

namespace Model.Request
{
    /// <summary>
    /// Task that sends quick messages to one friend.
    /// </summary>
    public class TaskContentRequestViewModel : TaskBase
    {
        public TaskContentModel TaskContent { get; set; }
    }

    /// <summary>
    /// Pos has the same meaning as SocketPos, but is sent here as a plain int.
    /// </summary>
    public class TaskContentModel
    {
        public TaskContentModel()
        {
            // Created empty so items can be appended without a null check.
            QuickMsgs = new List<QuickMsgBaseRequestViewModel>();
        }
        public string DeviceIMEI { get; set; }
        public string MyWxId { get; set; }
        public string FriendWxId { get; set; }
        public int Pos { get; set; }
        public List<QuickMsgBaseRequestViewModel> QuickMsgs { get; set; }
    }
}
