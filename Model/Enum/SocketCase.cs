/*
 * What a frame on the message socket asks for.
 */
namespace Model.Enum
{
    public enum SocketCase
    {
        Send
    }
}
