using System;
using System.Collections.Generic;
using Model.Request;

namespace Model.Response
{
    /// <summary>
    /// Reply template group with its entries. It derives from the request base and so carries
    /// whatever fields that base adds.
    /// </summary>
    public class ReplyTemplateResponseViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 回复模板id
        /// </summary>
        public int ReplyTemplateGroupsId { get; set; }
        /// <summary>
        /// 回复模板组名称
        /// </summary>
        public string ReplyTemplateName { get; set; }
        /// <summary>
        /// 回复模板列表
        /// </summary>
        public List<ReplyTemplateContexts> ReplyTemplatelist { get; set; }
    }
    /// <summary>
    /// One entry of a reply template. Context and Context1 are two separate content slots, and Type
    /// says how they are used.
    /// </summary>
    public class ReplyTemplateContexts
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public string Context { get; set; }
        public string Context1 { get; set; }
        public string Explain { get; set; }
    }
}
