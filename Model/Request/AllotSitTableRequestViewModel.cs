using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 分配席位
    /// </summary>
    public class AllotSitTableRequestViewModel
    {
        /// <summary>
        /// 管理员Id
        /// </summary>
        public int SitTableId { get; set; }

        /// <summary>
        /// 登陆User
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 设备Id
        /// </summary>
        public List<int> DeviceIds { get; set; }
    }
}
