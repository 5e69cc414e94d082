/*
 * Response for quick-message groups. Each group has an id, a name and its quick messages; the
 * message list starts empty.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class QuickMsgGroupResponseViewModel
    {
        public QuickMsgGroupResponseViewModel()
        {
            QuickMsgs = new List<QuickMsgResponseViewModel>();
        }

        public int Id { get; set; }
        /// <summary>
        /// 分组名称
        /// </summary>
        public string QuickMsgGroupName { get; set; }
        public List<QuickMsgResponseViewModel> QuickMsgs { get; set; }
    
    }
}
