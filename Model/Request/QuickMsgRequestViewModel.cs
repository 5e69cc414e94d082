/*
 * One quick message: its Id, name, owning group (QuickMsgGroupId) and child items. Each child is a
 * QuickMsgChildRequestViewModel that ties a typed content entry back to its message through
 * QuickMsgId.
 */
using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 快速发送消息
    /// </summary>
    public class QuickMsgRequestViewModel : RequestViewModelBase
    {
        public QuickMsgRequestViewModel()
        {
            // Childs begins empty, so a message without children has an empty list rather than
            // null.
            Childs = new List<QuickMsgChildRequestViewModel>();
        }
        /// <summary>
        /// 快速发送消息Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 快速发送消息名称
        /// </summary>
        public string QuickMsgName { get; set; }

        /// <summary>
        /// 分组ID
        /// </summary>
        public int QuickMsgGroupId { get; set; }

        /// <summary>
        /// 子消息Request集合
        /// </summary>
        public List<QuickMsgChildRequestViewModel> Childs { get; set; }
    }
}
