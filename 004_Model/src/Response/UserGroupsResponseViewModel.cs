/*
 * One user group row: id, name, memo, when it was added and how many users it has.
 */
using System;

namespace Model.Response
{
    public class UserGroupsResponseViewModel
    {
        public int Id { get; set; }

        public string UserGroupName { get; set; }

        public string UserGroupMemo { get; set; }

        public DateTime AddTime { get; set; }

        public int UserCount { get; set; }
    }
}
