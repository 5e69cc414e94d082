using System;

namespace Model.Response
{
    /// <summary>
    /// Role row. IsSystem is an int flag marking built-in roles.
    /// </summary>
    public class RolesResponseViewModel
    {
        /// <summary>
        /// 角色ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName { get; set; }
        /// <summary>
        /// 角色key
        /// </summary>
        public string RoleKey { get; set; }
        /// <summary>
        /// 是否内置系统
        /// </summary>
        public int IsSystem { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

    }
}
