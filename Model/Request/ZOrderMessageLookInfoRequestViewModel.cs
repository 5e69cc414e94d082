/*
 * Asks for one message-table record by its auto-increment Id, alongside an ischeck integer.
 */
namespace Model.Request
{
    /// <summary>
    /// 查看文章
    /// </summary>
    public class ZOrderMessageLookInfoRequestViewModel
    {
        /// <summary>
        /// 升级信息表的自增长ID
        /// </summary>
        public int Id { get; set; }

        public int ischeck { get; set; }
    }
}
