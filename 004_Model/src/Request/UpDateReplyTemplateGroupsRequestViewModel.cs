/*
 * The update counterpart of ReplyTemplateRequestViewModel: the same name and ReplyTemplateContext
 * list, plus ReplyTemplateGroupsId to pick the existing group they apply to. The list defaults to
 * null.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class UpDateReplyTemplateGroupsRequestViewModel : RequestViewModelBase
    {

        /// <summary>
        /// 回复模板组Id
        /// </summary>
        public int ReplyTemplateGroupsId { get; set; }

        /// <summary>
        /// 回复模版组名称
        /// </summary>
        public string ReplyTemplateName { get; set; }

        /// <summary>
        /// 回复文本集合
        /// </summary>
        public List<ReplyTemplateContext> ReplyTemplatelist { get; set; }
    }
}
