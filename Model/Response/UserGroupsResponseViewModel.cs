using System;

namespace Model.Response
{
    /// <summary>
    /// User group row; UserCount is the number of members.
    /// </summary>
    public class UserGroupsResponseViewModel
    {
        /// <summary>
        /// 用户组ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 用户组名称
        /// </summary>
        public string UserGroupName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string UserGroupMemo { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 用户
        /// </summary>
        public int UserCount { get; set; }
    }
}
