/*
 * Describes a reply-template group to create: a group name plus a list of ReplyTemplateContext
 * entries. Each entry holds a numeric Type code, the content string and an explanatory note. The
 * list is not created here, so it stays null until the caller or deserializer assigns it.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class ReplyTemplateRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 回复模版组名称
        /// </summary>
        public string ReplyTemplateName { get; set; }

        /// <summary>
        /// 回复文本集合
        /// </summary>
        public List<ReplyTemplateContext> ReplyTemplatelist { get; set; }
    }

    /// <summary>
    /// 回复文本
    /// </summary>
    public class ReplyTemplateContext
    {
        /// <summary>
        /// 回复文本类型（1：文本；2：图片；3：视频；4文章分享，5：动态表情）
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 回复内容
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// 内容注释
        /// </summary>
        public string Explain { get; set; }
    }
}
