using System.Collections.Generic;
using Model.Enum;

namespace Model.Push
{
    /// <summary>
    /// 朋友圈核心实体
    /// </summary>
    public class FriendCircleOutputModel
    {
        /// <summary>
        /// Post pushed to a device, with the same fields as TaskFriendCircleModel.
        /// </summary>
        public FriendCircleOutputModel()
        {
           // Images starts empty, so a text-only post sends no null list.
           Images = new List<string>();
        }

        public int Type { get; set; }
        public string Content { get; set; }
        public List<string> Images { get; set; }
        public string Video { get; set; }

        public string ArticleTitle { get; set; }
        public string ArticleImage { get; set; }
        public string ArticleUrl { get; set; }
    }
}
