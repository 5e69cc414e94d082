namespace Model.Request
{
    /// <summary>
    /// Admin edit of a user's profile, role and group, all keyed by UserId.
    /// </summary>
    public class AdminChangeCustomRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserChName { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd { get; set; }

        /// <summary>
        /// 角色Id
        /// </summary>
        public int RoleId { get; set; }

        /// <summary>
        /// 用户组Id
        /// </summary>
        public int GroupId { get; set; }
    }
}
