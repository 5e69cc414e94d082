/*
 * One device account as a selectable entry: the device IMEI, the account's id, avatars, nickname
 * and remark, the device memo, and three selection flags. IsSelect, IsFollowSelect and
 * IsFollowCircle are separate booleans, all false on a new instance, so each choice is tracked on
 * its own.
 */
namespace Model.Response
{
    public class DeviceMeOnlyResponseViewModel
    {
        /// <summary>
        /// 设备传入的IMEI
        /// </summary>
        public string DeviceIMEI { get; set; }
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

        //界面展示的时候用
        public bool IsSelect { get; set; }
        public string DeviceMemo { get; set; }
        public bool IsFollowSelect { get; set; }
        public bool IsFollowCircle { get; set; }


    }
}
