/*
 * Identifies one reply-template group by its integer id, for looking up its details.
 */
namespace Model.Request
{
    public class ReplyTemplateGroupsInfoRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 回复模板组Id
        /// </summary>
        public int ReplyTemplateGroupsId { get; set; }
    }
}
