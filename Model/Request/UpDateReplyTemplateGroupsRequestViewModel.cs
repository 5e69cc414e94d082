/*
 * Update request for a reply template group: id, name, and ReplyTemplateContext list.
 */
using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// ReplyTemplatelist stays null until set; nothing here initializes it.
    /// </summary>
    public class UpDateReplyTemplateGroupsRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 回复策略ID
        /// </summary>
        public int ReplyTemplateGroupsId { get; set; }

        /// <summary>
        /// 回复策略名称
        /// </summary>
        public string ReplyTemplateName { get; set; }

        /// <summary>
        /// 消息模板列表
        /// </summary>
        public List<ReplyTemplateContext> ReplyTemplatelist { get; set; }
    }
}
