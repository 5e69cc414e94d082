/*
 * Protobuf-net contract for one blacklist label on a contact. Member numbers 1 to 4 are the wire
 * tags and must stay fixed so existing data can still be read.
 */
using ProtoBuf;

namespace Model.Response
{
    [ProtoContract]
    public class BlacklistResponseViewModel
    {
        [ProtoMember(1)]
        public string FriendWxId { get; set; }

        [ProtoMember(2)]
        public int LabelId { get; set; }

        [ProtoMember(3)]
        public int CountLabel { get; set; }

        [ProtoMember(4)]
        public string LabelContent { get; set; }
    }
}
