/*
 * Friend lists grouped by first letter. Each group names a letter and holds friend entries. An
 * entry carries the device, ids, avatars, names, remark, a selection flag, a disabled flag and the
 * device memo. The constructor creates an empty Friends list, so callers can add to a new group at
 * once without a null check.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class DeviceFriendGroupResponseViewModel
    {
        public string Imei { get; set; }
        /// <summary>
        /// 微信第三方生成的虚拟微信Id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 微信第三方生成的虚拟微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 好友头像大图地址
        /// </summary>
        public string FriendHeadMaxImg { get; set; }

        /// <summary>
        /// 好友头像小图地址
        /// </summary>
        public string FriendHeadMinImg { get; set; }

        /// <summary>
        /// 微信第三方生成的虚拟微信昵称
        /// </summary>
        public string FriendNickname { get; set; }

        /// <summary>
        /// 备注名
        /// </summary>
        public string ConRemark { get; set; }

        /// <summary>
        /// 微信第三方生成的虚拟微信昵称
        /// </summary>
        public string MyNickName { get; set; }

        //界面展示的时候用
        public bool IsSelect { get; set; }

        /// <summary>
        /// 判断是否禁用
        /// </summary>
        public bool Disable { get; set; }

        /// <summary>
        /// DeviceMemo sits next to Imei, so a list can show which phone the friend belongs to.
        /// </summary>
        public string DeviceMemo { get; set; }
    }
    public class DeviceFriendGroupFirstLetterResponseViewModel
    {
        public DeviceFriendGroupFirstLetterResponseViewModel()
        {
            // Created here, so a new group's list is never null. Assigning through the setter can
            // still make it null later.
            Friends = new List<DeviceFriendGroupResponseViewModel>();
        }
        public string FirstLetter { get; set; }


        public List<DeviceFriendGroupResponseViewModel> Friends { get; set; }
    }
}
