namespace Model.Request
{
    /// <summary>
    /// Wx账号分功能组
    /// </summary>
    public class UserGroupsRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 用户组分类ID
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
