/*
 * Post visibility levels, valued 0 to 3 in declaration order.
 */
namespace Model.Enum
{
    public enum FriendCircleLookUpType
    {
        公开,
        私密,
        部分可见,
        不给谁看
    }
}
