/*
 * Describes a named group of quick messages returned to the client, with the group's messages
 * nested as a list.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class QuickMsgGroupResponseViewModel
    {
        public QuickMsgGroupResponseViewModel()
        {
            // Starts the list empty, so a group with no messages comes back as an empty list and
            // not null.
            this.QuickMsgs = new List<QuickMsgResponseViewModel>();
        }
        public int Id { get; set; }

        public string QuickMsgGroupName { get; set; }

        public List<QuickMsgResponseViewModel> QuickMsgs { get; set; }
    }
}
