/*
 * A friend-label group with its labels: the group name and a list of entries, each with a label
 * id, name and selection flag. The constructor creates the list empty, so labels can be added at
 * once.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class FriendLabelGroupResponseViewModel
    {
        public FriendLabelGroupResponseViewModel()
        {
            FriendLabels = new List<FriendLabelResponseViewModel>();
        }
        /// <summary>
        /// 友标签分组名称
        /// </summary>
        public string GroupName { get; set; }



        /// <summary>
        /// 好友标签
        /// </summary>
        public List<FriendLabelResponseViewModel> FriendLabels { get; set; }
    }
    /// <summary>
    /// Spelled Label here and Lable in the label-group shapes. Both sets carry the same id, name
    /// and selection data.
    /// </summary>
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

        //界面展示的时候用
        public bool IsSelect { get; set; }
    }
}
