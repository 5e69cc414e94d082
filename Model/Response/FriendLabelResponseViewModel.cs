/*
 * Response shapes for choosing labels grouped under a name. Each label carries IsSelect, so the
 * screen can show which labels the friend already has.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class FriendLabelGroupResponseViewModel
    {
        public FriendLabelGroupResponseViewModel()
        {
            // Starts empty, so a group with no labels still yields a usable list.
            FriendLabels = new List<FriendLabelResponseViewModel>();
        }


        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName { get; set; }
        public List<FriendLabelResponseViewModel> FriendLabels { get; set; }
    }
    public class FriendLabelResponseViewModel
    {

        /// <summary>
        /// 标签Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 标签名称
        /// </summary>
        public string LabelName { get; set; }

        /// <summary>
        /// 初始化选择(好友是否有此标签)
        /// </summary>
        public bool IsSelect { get; set; }
    }
}
