/*
 * Request naming one reply template group by its ReplyTemplateGroupsId integer.
 */
namespace Model.Request
{
    public class ReplyTemplateGroupsInfoRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 回复策略ID
        /// </summary>
        public int ReplyTemplateGroupsId { get; set; }
    }
}
