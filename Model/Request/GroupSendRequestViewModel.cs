using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// A group send: its messages and the chats they go to.
    /// </summary>
    public class GroupSendRequestViewModel : RequestViewModelBase
    {
        public int Type { get; set; }

        public List<QuickMsgBaseRequestViewModel> QuickMsgs { get; set; }

        public List<MyFriends> ChatIds { get; set; }

        public bool IsKeepChat { get; set; }

        public int GroupMsgId { get; set; }
    }
}
