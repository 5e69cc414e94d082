/*
 * Shapes returned for friend-label management. They carry a label-group name alone, label groups
 * that each hold their labels with a selection flag, bare label ids, and label name and group id
 * pairs for updates and additions. A label sits under its group either through GroupId or by being
 * inside a group's Lables list. FriendLableByGroupIdResponseViewModel carries only the group id.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class AdminAddFriendGroupLableResponseViewModel
    {
        /// <summary>
        /// 好友标签分组名称
        /// </summary>
        public string GroupName { get; set; }
    }




    /// <summary>
    /// 标签分组和标签响应6.27 Frm
    /// </summary>
    public class LablesGroupAndLablesResponseViewModel
    {
        public List<LablesGroupAndLables> GroupsData { get; set; }
    }
    public class LablesGroupAndLables
    {
        public string Id { get; set; }
        public string GroupName { get; set; }
        public List<Lables> Lables { get; set; }
    }
    /// <summary>
    /// One label inside a LablesGroupAndLables group. IsSelect stays false until the caller sets
    /// it.
    /// </summary>
    public class Lables
    {
        public int Id { get; set; }

        public string LableName { get; set; }

        public bool IsSelect { get; set; }

    }
    public class AdminFriendLableResponseViewModel
    {
        public int Id { get; set; }
    }
    public class AdminUpdateFriendLableResponseViewModel
    {
        /// <summary>
        /// 标签Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 标签名称
        /// </summary>
        public string LableName { get; set; }
    }
    /// <summary>
    /// GroupId is an int here, but LablesGroupAndLables keys its groups by a string Id, so matching
    /// the two needs a conversion.
    /// </summary>
    public class AdminAddFriendLableResponseViewModel
    {
        /// <summary>
        /// 标签名称
        /// </summary>
        public string LableName { get; set; }
        /// <summary>
        /// 分组Id
        /// </summary>
        public int GroupId { get; set; }

    }

    /// <summary>
    /// 像素标签列表分组响应 type=666
    /// </summary>
    public class FriendLableByGroupIdResponseViewModel
    {
        public int GroupId { get; set; }


       
    }

}
