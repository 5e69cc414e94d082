/*
 * A reply template with its group id, its name and its list of entries. Each entry is a
 * ReplyTemplateContexts with an Id, a numeric Type, two text values and an Explain note.
 */
using System.Collections.Generic;
using Model.Request;

namespace Model.Response
{
    public class ReplyTemplateResponseViewModel: RequestViewModelBase
    {
        public int ReplyTemplateGroupsId { get; set; }

        public string ReplyTemplateName { get; set; }

        /// <summary>
        /// Nothing creates this list, so it stays null until assigned; check it before iterating.
        /// </summary>
        public List<ReplyTemplateContexts> ReplyTemplatelist { get; set; }
    }

    public class ReplyTemplateContexts
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public string Context { get; set; }
        public string Context1 { get; set; }
        public string Explain { get; set; }
    }
}
