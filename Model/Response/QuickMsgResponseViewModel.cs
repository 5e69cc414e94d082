/*
 * Response for one quick message in a group. It holds the message name, the id of the group it
 * belongs to, and the child items that carry the text, image or file content.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class QuickMsgResponseViewModel
    {
        public QuickMsgResponseViewModel()
        {
            // Starts empty, so a message with no children still yields a list.
            QuickMsgChilds = new List<QuickMsgChildResponseViewModel>();
        }

        /// <summary>
        /// 快捷消息Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 快捷消息组名
        /// </summary>
        public string QuickMsgName { get; set; }

        /// <summary>
        /// 快捷消息分组Id
        /// </summary>
        public int QuickMsgGroupId { get; set; }

        /// <summary>
        /// Kept as a string, unlike the integer Type on each child.
        /// </summary>
        public string ChildType { get; set; }
        public List<QuickMsgChildResponseViewModel> QuickMsgChilds { get; set; }
    }
}
