/*
 * A protobuf-net contract whose fields are identified on the wire by tags 1 (Success) and 2
 * (friend list), not by their names.
 */
using System.Collections.Generic;
using Model.Response;
using ProtoBuf;

namespace Model.protobuf
{
    [ProtoContract]
    public class ApiServerMsgModel
    {
        [ProtoMember(1)]
        public bool Success { get; set; }

        [ProtoMember(2)]
        public List<DeviceFriendWMResponseViewModel> Context { get; set; }
    }
}
