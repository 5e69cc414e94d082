using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Sets a friend's memo and inherits the friend filter fields from its base class.
    /// </summary>
    public class DeviceFriendsConRemarkRequestViewModel : DeviceFriendsFilterRequestViewModel
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string ConRemark { get; set; }
    }

    /// <summary>
    /// 设备好友实体
    /// </summary>
    public class DeviceFriendsRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 微信号Id
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 备用字段1
        /// </summary>
        public string Reserved1 { get; set; }

        /// <summary>
        /// 备用字段2
        /// </summary>
        public string Reserved2 { get; set; }

        /// <summary>
        ///  昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string ConRemark { get; set; }

        /// <summary>
        /// 拼音简写
        /// </summary>
        public string PinyinShort { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public string Pinyin { get; set; }

        /// <summary>
        /// 为备注和昵称区分大小写，长的替换短的数据
        /// </summary>
        public Dictionary<string, string> NameMap { get; set; }
    }
}
