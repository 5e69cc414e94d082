/*
 * One quick message inside a group. QuickMsgGroupId points back to the owning group's Id, and the
 * child items are nested in a list that the constructor starts empty.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class QuickMsgResponseViewModel
    {
        public QuickMsgResponseViewModel()
        {
            // The list is empty and not null, so mapping code can call Add at once.
            QuickMsgChilds = new List<QuickMsgChildResponseViewModel>();
        }
        public int Id { get; set; }

        public string QuickMsgName { get; set; }

        public int QuickMsgGroupId { get; set; }

        public string ChildType { get; set; }

        public List<QuickMsgChildResponseViewModel> QuickMsgChilds { get; set; }
    }
}
