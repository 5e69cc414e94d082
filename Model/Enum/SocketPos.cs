/*
 * Direction of a chat message: 1 sent, 2 received.
 */
namespace Model.Enum
{
    public enum SocketPos
    {
        Send = 1,
        Receive = 2
    }
}
