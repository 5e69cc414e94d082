using System.Collections.Generic;

namespace Model.Response
{
    /// <summary>
    /// 设备我的资料返回实体
    /// </summary>
    public class DeviceMeResponseViewModel
    {
        /// <summary>
        /// 构造
        /// </summary>
        public DeviceMeResponseViewModel()
        {
            // Both lists start empty rather than null, so a device with no friends or group chats
            // serializes as empty lists and callers can iterate without a null check.
            WxFriends = new List<DeviceFriendResponseViewModel>();
            // Group chats are kept apart from friends, so a chat room never shows up in WxFriends.
            Chatrooms = new List<ChatroomResponseViewModel>();
        }
        /// <summary>
        /// 好友信息
        /// </summary>
        public List<DeviceFriendResponseViewModel> WxFriends { get; set; }

        /// <summary>
        /// 群聊信息
        /// </summary>
        public List<ChatroomResponseViewModel> Chatrooms { get; set; }

        /// <summary>
        /// 设备Id
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 微信id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 小头像
        /// </summary>
        public string MyHeadMaxImg { get; set; }

        /// <summary>
        /// 中头像
        /// </summary>
        public string MyHeadMinImg { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string MyNickName { get; set; }

        /// <summary>
        /// 备注
        /// </summary> 
        public string ConRemark { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public string Pinyin { get; set; }

        /// <summary>
        /// 拼音简写
        /// </summary>
        public string PinyinShort { get; set; }
    }
}
