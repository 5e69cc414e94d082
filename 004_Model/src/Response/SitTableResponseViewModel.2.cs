using System;
using System.Collections.Generic;

namespace Model.Response
{
    /// <summary>
    /// Table row. BindingDevices and UserName are joined strings meant for display, not ids.
    /// </summary>
    public class SitTableResponseViewModel
    {
        /// <summary>
        /// 台桌编号ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 台桌编号
        /// </summary>
        public string SitTableNum { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 绑定设备
        /// </summary>
        public string BindingDevices { get; set; }
        /// <summary>
        /// 绑定机主
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 使用期限
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// 租借开始日期
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 租借截止日期
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 是否启用 1启用0暂停
        /// </summary>
        public int IsActive { get; set; }
        /// <summary>
        /// When the table record was created, as opposed to the start of the rental.
        /// </summary>
        public DateTime AddTime { get; set; }
    }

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
