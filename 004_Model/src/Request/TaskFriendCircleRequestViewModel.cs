using System.Collections.Generic;
using Model.Enum;
using Model.JsModel;

namespace Model.Request
{
    /// <summary>
    /// Task that publishes a post from the accounts it targets.
    /// </summary>
    public class TaskFriendCircleRequestViewModel : TaskBase
    {
        public TaskFriendCircleModel TaskContent { get; set; }
    }

    /// <summary>
    /// Type decides which fields are used: text, images, video or an article link.
    /// </summary>
    public class TaskFriendCircleModel
    {
        public TaskFriendCircleModel()
        {
            // Created empty so a post with no images sends an empty list.
            Images = new List<string>();
        }

        public int Type { get; set; }
        public string Content { get; set; }
        public List<string> Images { get; set; }
        public string Video { get; set; }

        /// <summary>
        /// The Article fields are only relevant for link posts.
        /// </summary>
        public string ArticleTitle { get; set; }
        public string ArticleImage { get; set; }
        public string ArticleUrl { get; set; }
    }
}
