namespace Model.Response
{
    /// <summary>
    /// Flat row joining a user, their role and their table.
    /// </summary>
    public class UserRoleResponseViewModel
    {
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserChName { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string Rolename { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 台桌名称
        /// </summary>
        public string SitTableName { get; set; }
    }
}
