/*
 * One device account with everything it holds. Its friends and group chats come as lists, along
 * with the account's own id, avatars, nickname, remark, full and short pinyin, and the device
 * memo. The constructor creates both lists empty, so a new instance can be filled without null
 * checks.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class DeviceMeResponseViewModel
    {
        public DeviceMeResponseViewModel()
        {
            WxFriends = new List<DeviceFriendResponseViewModel>();
            Chatrooms = new List<ChatroomResponseViewModel>();
        }

        /// <summary>
        /// Friend entries reuse DeviceFriendResponseViewModel. Each entry carries its own Imei and
        /// MyWxId, which can repeat this object's values.
        /// </summary>
        public List<DeviceFriendResponseViewModel> WxFriends { get; set; }
        public List<ChatroomResponseViewModel> Chatrooms { get; set; }

        /// <summary>
        /// 设备传入的IMEI
        /// </summary>
        public string Imei { get; set; }
        /// <summary>
        /// 微信第三方生成的虚拟微信Id
        /// </summary>
        public string MyWxId { get; set; }
        /// <summary>
        /// 自己头像大图地址
        /// </summary>
        public string MyHeadMaxImg { get; set; }
        /// <summary>
        /// 自己头像小图地址
        /// </summary>
        public string MyHeadMinImg { get; set; }
        /// <summary>
        /// 自己的微信的昵称
        /// </summary>
        public string MyNickName { get; set; }
        /// <summary>
        /// 备注名
        /// </summary>
        public string ConRemark { get; set; }
        /// <summary>
        /// 拼音
        /// </summary>
        public string Pinyin { get; set; }
        /// <summary>
        /// 简拼
        /// </summary>
        public string PinyinShort { get; set; }
        public string DeviceMemo { get; set; }


    }
}
