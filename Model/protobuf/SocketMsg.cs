/*
 * One frame on the message socket: the action and, as JSON text, its MessageModel.
 */
using Model.Enum;

namespace Model.protobuf
{
    public class SocketMsg
    {
        public SocketCase action { get; set; }

        public string context { get; set; }
    }
}
