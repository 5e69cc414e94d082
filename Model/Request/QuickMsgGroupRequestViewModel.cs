/*
 * Carries a quick-message group's Id and its name.
 */
namespace Model.Request
{
    /// <summary>
    /// 快速发送消息分组
    /// </summary>
    public class QuickMsgGroupRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 构造
        /// </summary>
        public QuickMsgGroupRequestViewModel()
        {
            // Explicitly 0, the same value an int defaults to, so a newly built request starts
            // with no existing group chosen.
            Id = 0;
        }

        /// <summary>
        /// 快速发送消息分组Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 快速发送消息名称
        /// </summary>
        public string QuickMsgGroupName { get; set; }
    }
}
