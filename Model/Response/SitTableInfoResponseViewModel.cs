using System;
using System.Collections.Generic;

namespace Model.Response
{

    /// <summary>
    /// A table with its bound devices and owner as structured data, unlike the flattened strings in
    /// SitTableResponseViewModel.
    /// </summary>
    public class SitTableInfoResponseViewModel
    {
        /// <summary>
        /// 台桌编号ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 绑定设备
        /// </summary>
        public List<BindingDevices> BindingDevices { get; set; }
        /// <summary>
        /// 机主信息
        /// </summary>
        public UserInfo UserNameInfo { get; set; }
    }
    /// <summary>
    /// A device bound to the table.
    /// </summary>
    public class BindingDevices
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 设备备注
        /// </summary>
        public string DeviceMemo { get; set; }
    }
    /// <summary>
    /// The table owner's login name and real name.
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 机主
        /// </summary> 
        public string UserName { get; set; }
        /// <summary>
        /// 机主姓名
        /// </summary>
        public string UserChName { get; set; }
    }
}
