using ProtoBuf;
using System.Collections.Generic;

namespace Model.Response
{
    /// <summary>
    /// A friend of an own account with its newest messages, as devicefriends/get/message sends it.
    /// </summary>
    [ProtoContract]
    public class DeviceFriendWMResponseViewModel
    {
        public DeviceFriendWMResponseViewModel()
        {
            Messages = new List<MessageDetailResponseViewModel>();
        }

        [ProtoMember(1)]
        public string MyWxId { get; set; }

        [ProtoMember(2)]
        public string FriendWxId { get; set; }

        /// <summary>
        /// 最后一条消息
        /// </summary>
        [ProtoMember(3)]
        public string Context { get; set; }

        [ProtoMember(4)]
        public bool IsNoDisturb { get; set; }

        [ProtoMember(5)]
        public List<MessageDetailResponseViewModel> Messages { get; set; }
    }
}
