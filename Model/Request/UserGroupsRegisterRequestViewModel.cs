namespace Model.Request
{
    /// <summary>
    /// 注册用户组分类
    /// </summary>
    public class UserGroupsRegisterRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 用户组分类名
        /// </summary>
        public string UserGroupName { get; set; }

        /// <summary>
        /// 注释
        /// </summary>
        public string UserGroupMemo { get; set; }
    }
}
