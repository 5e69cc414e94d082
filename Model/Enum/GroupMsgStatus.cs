/*
 * Bulk-message states, valued 0 to 4 in declaration order.
 */
namespace Model.Enum
{
    public enum GroupMsgStatus
    {
        等待中,
        发送中,
        已完成,
        已取消,
        已暂停
    }
}
