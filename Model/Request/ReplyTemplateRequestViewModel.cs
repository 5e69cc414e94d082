using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Creates a reply template group from a name and its message entries.
    /// </summary>
    public class ReplyTemplateRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 回复策略名称
        /// </summary>
        public string ReplyTemplateName { get; set; }

        /// <summary>
        /// 消息模板列表
        /// </summary>
        public List<ReplyTemplateContext> ReplyTemplatelist { get; set; }
    }

    /// <summary>
    /// Same shape as KeyWordContext, but kept as a separate type.
    /// </summary>
    public class ReplyTemplateContext
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 消息框内容
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// 消息说明显示内容
        /// </summary>
        public string Explain { get; set; }
    }
}
